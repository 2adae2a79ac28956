/*
 * Entry point of the POS client. Main allows only one instance through a named mutex, installs
 * exception logging, and runs the native update check, which may launch the upgrade batch file. It
 * then tests which services can be reached, reads the enterprise ID and branch number into
 * SysParam from whichever source answered, and starts either the login form or the configuration
 * form. SetSqliteIsCould and SetIsCould are helpers that set SysParam.IsCloudModel from a branch
 * record's isCloud flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
namespace MILELOR.Food.POS
{
    internal static class Program
    {
        /// <summary>
        /// The native CheckUpdate gets the update URL and the install folder as ANSI strings; Main
        /// treats 1 as "upgrade needed" and -1 as a failed check, and lets any other value fall
        /// through.
        /// </summary>
        [DllImport("BWCheckUpdate.dll", EntryPoint = "CheckUpdate", CharSet = CharSet.Ansi)]
        public static extern int CheckUpdate(string aUrl, string aPath);

        /// <summary>
        /// Held in a static field so the mutex stays referenced for the whole run;
        /// Application_ApplicationExit closes it.
        /// </summary>
        private static System.Threading.Mutex appMutex;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew = false;
            // The mutex is created already owned; createdNew comes back false when another process
            // already holds the name, which is the case where this instance shows the warning and
            // stops.
            appMutex = new System.Threading.Mutex(true, "MILELOR.Food.POS", out createdNew);

            if (!createdNew)
            {
                appMutex.Close();
                appMutex = null;
                MessageBoxEx.Show("警告:程序正在运行中, 请不要重复打开程序!");
                return;
            }       
            
            // CatchException sends exceptions on the UI thread to Application_ThreadException
            // instead of the default error dialog; AppDomain.UnhandledException covers exceptions
            // from other threads.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            StaticModel.VersionNumber = BizCommon.GetLocalVer();
            StaticModel.Type = "22222";

            string LoadUrl = string.Empty;
            // The batch file is read here only for its first line, and CallBAT later runs the same
            // file to perform the upgrade.
            string pathStr = Application.StartupPath + "\\升级调用.bat";
            if (File.Exists(pathStr))
            {
                StreamReader sr = new StreamReader(pathStr, System.Text.Encoding.Default);
                string str = sr.ReadLine();
                if (str != null)
                {
                    // Only a line containing both ':' and '/' is treated as holding a URL; the URL
                    // is the second '-'-separated segment, so for a line "a-b-c" LoadUrl becomes
                    // "b". If no such line is found, CheckUpdate receives an empty URL.
                    if (str.Contains(":") && str.Contains("/"))
                    {
                        string[] Sts = str.Split(new char[] { '-' });
                        LoadUrl = Sts[1];
                    }
                }

                sr.Close();
            }

            int flag = CheckUpdate(LoadUrl, Application.StartupPath);
            if (flag == 1)//需要升级
            {
                CallBAT();
            }
            else if (flag == -1)
            {
                MessageBoxEx.Show("版本自动检查更新失败！");
            }

            //检查是否云端或阿里云的

            Log.WriteDebug("开始验证是否云端,默认为本地");
            BizBranch biz_Branch = new BizBranch();
            //验证阿里云和新服务是否通
            bool is_success_mysql = BizSystem.TestMysqlNet();
            bool is_success_Net = BizSystem.TestAliNet();

            Log.WriteDebug("正在检测Windows服务是否通畅");
            if(is_success_mysql)
            {
                Log.WriteDebug("Windows服务通畅");
                int softid = -1;
                // When the local service answers, the enterprise ID and the branch number are both
                // read from it; a failed read shows the message and requests Application.Exit, and
                // a successful read is stored in SysParam.
                if (!StaticCommon.GetMysqlSoftid(out softid))
                {
                    MessageBoxEx.Show("数据库企业ID被篡改，软件无法正常使用");
                    Log.WriteDebug(typeof(Program), "数据库企业ID被篡改，软件无法正常使用");
                    Application.Exit();
                }
                else
                {
                    SysParam.softId = softid;
                }

                Log.WriteDebug("从本地服务中读取到Softid:" + softid);


                string branchNo = string.Empty;
                if (!StaticCommon.GetMysqlBranchNo(out branchNo))
                {
                    MessageBoxEx.Show("数据库机构编号被篡改，软件无法正常使用");
                    Log.WriteDebug(typeof(Program), "数据库机构编号被篡改，软件无法正常使用");
                    Application.Exit();
                }
                else
                {
                    SysParam.BranchNo = branchNo;
                }

                Log.WriteDebug("从本地服务中读取到branchno:" + branchNo);

            }
            else
            {
                Log.WriteDebug("Windows服务不通，正在临时切换为云端模式");
                string branchNo = string.Empty;
                int softid = -1;
                // Fallback branch: the same two values are read through the Ali calls, with the
                // same messages and the same Application.Exit request on failure.
                if (!StaticCommon.GetAliSoftid(out softid))
                {
                    MessageBoxEx.Show("数据库企业ID被篡改，软件无法正常使用");
                    Log.WriteDebug(typeof(Program), "数据库企业ID被篡改，软件无法正常使用");
                    Application.Exit();
                }
                else
                {
                    SysParam.softId = softid;
                }

                Log.WriteDebug("从本地服务中读取到Softid:" + softid);


                branchNo = string.Empty;
                if (!StaticCommon.GetAliBranchNo(out branchNo))
                {
                    MessageBoxEx.Show("数据库机构编号被篡改，软件无法正常使用");
                    Log.WriteDebug(typeof(Program), "数据库机构编号被篡改，软件无法正常使用");
                    Application.Exit();
                }
                else
                {
                    SysParam.BranchNo = branchNo;
                }

                Log.WriteDebug("从sqlite中读取到branchno:" + branchNo);
            }

            // Application.Run blocks until FrmConfig closes, and Main then carries on with the
            // steps below.
            if (!is_success_mysql && !is_success_Net)
            {
                MessageBoxEx.Show("提示:服务无法连接，请配置正确的服务!");
                Application.Run(new FrmConfig());
            }

            // IsCloudModel is fixed to false at this point, so the local branch below decides
            // between FrmLogin, when the local service answered, and FrmConfig.
            SysParam.IsCloudModel = false;

            //先试用本地模式
            if (!SysParam.IsCloudModel)
            {
                if (is_success_mysql)
                {
                    // The date-time format is set before FrmLogin runs, so it is in place for
                    // everything the login form opens.
                    DateTimeEx.SetDateTimeFormat();
                    Application.Run(new FrmLogin());
                }
                else
                {
                    MessageBoxEx.Show("提示:服务无法连接，请配置正确的服务!");
                    Application.Run(new FrmConfig());
                }

            }
            else//如果走云端
            {
                if (is_success_Net)
                {
                    DateTimeEx.SetDateTimeFormat();
                    Application.Run(new FrmLogin());
                }
                else
                    MessageBoxEx.Show("提示:服务无法连接，请检查网络!");
            }

        }

        /// <summary>
        /// 从sqlite机构表读取机构信息，判断是否云端模式
        /// </summary>
        public static bool SetSqliteIsCould(int softid,string branchNo)
        {
            // Returns true only when at least one branch row was read; a null list makes
            // lstResult?.Count > 0 false, and an exception is logged and also yields false.
            bool flag = false;
            try
            {
                BizBranch biz_Branch = new BizBranch();
                Log.WriteDebug(string.Format("正在根据softid:{0}，branchNo：{1}从sqlite机构表中读取机构信息",softid,branchNo));
                List<bi_branchParam> lstResult = biz_Branch.GetSqliteBranchInfo(softid, branchNo,false);
                if (lstResult?.Count > 0)
                {
                    flag = true;
                    Log.WriteDebug("读取到机构信息");
                    // Only the first row is checked. A null or blank isCloud becomes "", so only
                    // an exact "01" after trimming selects cloud mode; any other value selects
                    // local mode.
                    string isCloud = lstResult.FirstOrDefault().isCloud;
                    isCloud = string.IsNullOrEmpty(isCloud) ? "" : isCloud.Trim();
                    Log.WriteDebug("读取到机构信息iscould：" + isCloud);
                    if (isCloud == "01")
                    {
                        Log.WriteDebug("iscould为01,判定为云端");
                        SysParam.IsCloudModel = true;
                    }
                    else
                    {
                        Log.WriteDebug("iscould不为01,判定为本地");
                        SysParam.IsCloudModel = false;

                    }
                }
                else
                {
                    Log.WriteDebug("没有读取到机构信息");
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(Program), e);
            }
            return flag;

        }

        /// <summary>
        /// 从服务读取机构信息，判断是否云端模式
        /// </summary>
        public static bool SetIsCould(int softid, string branchNo,bool isAli=false)
        {
            // isAli picks the source: the Ali service when true, the local service otherwise. The
            // result is true only when the call succeeds and returns at least one row. Exceptions
            // are logged and give false.
            bool result = false;
            try
            {
                BizBranch biz_Branch = new BizBranch();
                PageQueryResult<bi_branchParam> outRes = null;
                Log.WriteDebug("判断是否走阿里流程");
                if (isAli)
                {
                    Log.WriteDebug(string.Format("走阿里流程，根据softid:{0}，branchNo：{1}从阿里服务中读取机构信息", softid, branchNo));
                    outRes = biz_Branch.GetAliBranchInfo(softid, branchNo, false);
                }
                else
                {
                    Log.WriteDebug(string.Format("走本地流程，根据softid:{0}，branchNo：{1}从本地服务中读取机构信息", softid, branchNo));
                    outRes = biz_Branch.GetMysqlBranchInfo(softid, branchNo, false);
                }
                if (outRes.bResult)
                {
                    if (outRes.LstResult?.Count > 0)
                    {
                        Log.WriteDebug("读取到机构信息");
                        // Among the returned rows, only those whose trimmed branch_no is 4
                        // characters long are checked, and the first of them supplies isCloud.
                        // When no row matches, isCloud is null, which then becomes "", so the mode
                        // is set to local while result is still true.
                        string isCloud = outRes.LstResult.Where(p=>p.branch_no.Trim().Length==4).FirstOrDefault()?.isCloud;
                        isCloud = string.IsNullOrEmpty(isCloud) ? "" : isCloud.Trim();
                        Log.WriteDebug("读取到机构信息iscould：" + isCloud);

                        result = true;
                        if (isCloud == "01")
                        {
                            Log.WriteDebug("iscould为01,判定为云端");
                            SysParam.IsCloudModel = true;
                        }
                        else
                        {
                            Log.WriteDebug("iscould不为01,判定为本地");
                            SysParam.IsCloudModel = false;
                        }
                    }
                    else
                    {
                        Log.WriteDebug("没有读取到机构信息");
                    }
                }
                else
                {
                    Log.WriteDebug("没有读取到机构信息");
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(Program), e);
            }

            return result;
        }

        /// <summary>
        /// Runs the upgrade batch file hidden, with "10" as its argument, from the startup folder,
        /// and waits for it to finish before Main continues.
        /// </summary>
        private static void CallBAT()
        {
            try
            {
                string pathStr = Application.StartupPath + "\\升级调用.bat";
                if (File.Exists(pathStr))
                {
                    System.Diagnostics.Process proc = new System.Diagnostics.Process();
                    proc.StartInfo.WorkingDirectory = Application.StartupPath;
                    proc.StartInfo.FileName = "升级调用.bat";
                    proc.StartInfo.Arguments = "10";
                    proc.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    proc.Start();
                    proc.WaitForExit();
                }
                else
                {
                    MessageBoxEx.Show("缺少升级文件，请重新下载安装！");
                    // Environment.Exit ends the process at once with code 0, both when the batch
                    // file is missing and when starting it throws.
                    System.Environment.Exit(0);
                }

            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(Program), e);
                MessageBoxEx.Show("升级组件异常，将自动关闭系统!");
                System.Environment.Exit(0);
            }

        }

        /// <summary>
        /// Only logs the exception; it does not close the application.
        /// </summary>
        public static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Log.WriteLog(typeof(Program),"程序出现异常退出，异常信息为ThreadException：" + e.Exception?.ToString());

        }

        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is cast to Exception before logging, and the null-conditional call
            // handles a null result.
            Log.WriteLog(typeof(Program), "程序出现异常退出，异常信息为UnhandledException：" + ((Exception)e.ExceptionObject)?.ToString());
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // appMutex is null only when Main found another instance running, and in that case the
            // mutex was already closed there.
            if (appMutex != null)
            {
                appMutex.Close();
            }
        }
    }
}
