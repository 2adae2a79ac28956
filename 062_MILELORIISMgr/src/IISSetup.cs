/*
 * Turns on a fixed set of IIS and Windows Process Activation features by running dism once with
 * every feature name on the command line. It can also run a named batch file from its own folder,
 * or find and start aspnet_regiis with -i. Each child program runs hidden, with its standard
 * output and error read line by line. Before a line goes to UtilityMessage.SendMsg, its spaces and
 * '=' signs are removed. The dism and batch paths block until the child exits, while aspnet_regiis
 * is started without waiting.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using MILELOR.Utility;

namespace MILELOR.IISMgr
{
    public class IISSetup
    {
        /// <summary>
        /// 设置IIS环境
        /// </summary>
        public string SetupIIS()
        {
            // Each entry becomes one /FeatureName switch, in array order. The grouping comments
            // inside are only labels and have no effect on the command.
            string[] names = 
                    {    
                        //应用程序开发功能
                         "IIS-ApplicationDevelopment","IIS-ASP","IIS-ASPNET","IIS-BasicAuthentication","IIS-CGI"
                        ,"IIS-ClientCertificateMappingAuthentication","IIS-CustomLogging","IIS-DigestAuthentication"
                        ,"IIS-DirectoryBrowsing","IIS-FTPExtensibility","IIS-FTPServer","IIS-FTPSvc"
                        //健康和诊断功能
                        ,"IIS-HealthAndDiagnostics","IIS-HostableWebCore","IIS-HttpCompressionDynamic",
                        "IIS-HttpCompressionStatic","IIS-HttpErrors","IIS-HttpLogging","IIS-HttpRedirect","IIS-HttpTracing",
                        //IIS6 管理兼容性
                        "IIS-IIS6ManagementCompatibility","IIS-IISCertificateMappingAuthentication",
                        "IIS-IPSecurity","IIS-LegacyScripts","IIS-LegacySnapIn","IIS-LoggingLibraries","IIS-ManagementScriptingTools","IIS-ManagementService",
                        "IIS-Metabase","IIS-ODBCLogging","IIS-Performance","IIS-RequestMonitor","IIS-ServerSideIncludes","IIS-URLAuthorization","IIS-WebDAV",
                        //IIS管理控制台
                        "IIS-CommonHttpFeatures","IIS-DefaultDocument","IIS-ISAPIExtensions","IIS-ISAPIFilter","IIS-ManagementConsole",
                        //支持MVC .net框架
                        "IIS-NetFxExtensibility","IIS-RequestFiltering","IIS-Security","IIS-StaticContent",
                        //中心功能
                        "IIS-WebServer","IIS-WebServerRole","IIS-WebServerManagementTools","IIS-WindowsAuthentication","IIS-WMICompatibility","WAS-ConfigurationAPI",
                        //开发功能
                        "WAS-NetFxEnvironment","WAS-ProcessModel","WAS-WindowsActivationService"
                    };
            // With names ["IIS-ASP","IIS-CGI"] the arguments would be "/NoRestart /Online
            // /Enable-Feature /FeatureName:IIS-ASP /FeatureName:IIS-CGI". /Online targets the
            // running Windows and /NoRestart stops dism from restarting the machine itself.
            return Run("dism",
                string.Format("/NoRestart /Online /Enable-Feature {0}",
                string.Join(" ", names.Select(name => string.Format("/FeatureName:{0}", name)))));
        }

        private string Run(string fileName, string arguments)
        {
            try
            {
                // Redirecting output requires UseShellExecute false, and both streams are read
                // asynchronously below so a full pipe buffer cannot stall the child while this
                // thread waits.
                var process = Process.Start(new ProcessStartInfo
                {
                    FileName = fileName,
                    Arguments = arguments,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true,
                    UseShellExecute = false
                });
                using (process)
                {
                    // The handlers are attached before BeginOutputReadLine and BeginErrorReadLine
                    // start raising events, so no early line is raised without a subscriber.
                    process.OutputDataReceived += OutputDataReceived;
                    process.ErrorDataReceived += ErrorDataReceived;
                    process.BeginOutputReadLine();
                    process.BeginErrorReadLine();

                    // The parameterless WaitForExit also waits for the asynchronous readers to
                    // reach end of stream, so every line is handled before the handlers are
                    // detached.
                    process.WaitForExit();

                    process.OutputDataReceived -= OutputDataReceived;
                    process.ErrorDataReceived -= ErrorDataReceived;

                    return "";
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                // For example, "[==== 50.0% ====]" becomes "[50.0%]". A line made only of spaces
                // and '=' becomes empty and is dropped by the whitespace check.
                var txt = e.Data.Replace(" ", "").Replace("=", "");
                if (!string.IsNullOrWhiteSpace(txt))
                    UtilityMessage.SendMsg(true, txt);
            }

        }

        private void ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                // Error lines get the same stripping and are sent with the same true flag as
                // output lines, so receivers see no difference between them.
                var txt = e.Data.Replace(" ", "").Replace("=", "");
                if (!string.IsNullOrWhiteSpace(txt))
                    UtilityMessage.SendMsg(true, txt);
            }

        }

        #region 安装BAT文件
        /// <summary>
        /// 调用Bat文件
        /// </summary>
        /// <param name="PathUrl">文件路径</param>
        /// <param name="FileName">文件名称</param>
        public static void CallBATIIS(string PathUrl, string FileName,out string msg)
        {
            try
            {
                // An out parameter must be set on every path. An empty msg means the file existed
                // and the script ran to exit without an exception.
                msg = string.Empty;
                // The existence check and the process both use the combined path.
                if (File.Exists(Path.Combine(PathUrl, FileName)))
                {
                    using (Process proc = new Process())
                    {
                        // The working directory is the script's own folder, so relative paths
                        // inside the script resolve there.
                        proc.StartInfo.WorkingDirectory = PathUrl;
                        proc.StartInfo.FileName = Path.Combine(PathUrl, FileName);
                        // The script always receives the single argument "10".
                        proc.StartInfo.Arguments = "10";
                        proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        proc.StartInfo.RedirectStandardError = true;
                        proc.StartInfo.RedirectStandardOutput = true;
                        proc.StartInfo.UseShellExecute = false;

                        proc.OutputDataReceived += OutputDataReceived1;
                        proc.ErrorDataReceived += ErrorDataReceived1;
                        // Start follows handler attachment, and the asynchronous reads can begin
                        // only after the process has started.
                        proc.Start();
                        proc.BeginOutputReadLine();
                        proc.BeginErrorReadLine();
                        proc.WaitForExit();

                        proc.OutputDataReceived -= OutputDataReceived1;
                        proc.ErrorDataReceived -= ErrorDataReceived1;
                    }
                }
                else
                {
                    // When the file is missing nothing is run, and msg asks the user to download
                    // and install it again.
                    msg = "缺少[" + FileName + "]服务文件，请重新下载安装！";
                }
            }
            catch (Exception ex)
            {
                // The failure is logged under the SvrManager type with the full exception text,
                // while msg carries only the exception message.
                Log.WriteLog(typeof(SvrManager), "bat文件调用失败：" + ex);
                msg = "服务组件异常,请在根目录手动调用[" + FileName + "]文件！" + ex.Message;
            }
        }

        private static void OutputDataReceived1(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                var txt = e.Data.Replace(" ", "").Replace("=", "");
                if (!string.IsNullOrWhiteSpace(txt))
                    UtilityMessage.SendMsg(true, txt);
            }

        }

        private static void ErrorDataReceived1(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                var txt = e.Data.Replace(" ", "").Replace("=", "");
                // Unlike the other handlers, every non-null error line is logged, even one left
                // blank by stripping, before the whitespace check.
                Log.WriteLog(typeof(SvrManager), txt);
                if (!string.IsNullOrWhiteSpace(txt))
                    UtilityMessage.SendMsg(true, txt);
            }
        }


        #endregion

        #region 注册服务 （已经废弃）
        /// <summary>
        /// 注册服务 （已经废弃）
        /// </summary>
        public static string AspNetReg()
        {
            // The 32-bit Framework folder is the default, and it is replaced by the Framework64
            // folder on a 64-bit OS.
            string oldpath = @"C:\WINDOWS\Microsoft.NET\Framework\v4.0.30319\aspnet_regiis.exe";//系统是32位的。路径
            if (Environment.Is64BitOperatingSystem)
            {
                oldpath = @"C:\WINDOWS\Microsoft.NET\Framework64\v4.0.30319\aspnet_regiis.exe";//系统是64位的
            }
            if (!File.Exists(oldpath))
            {
                // Replace swaps the drive letter, so the same folder layout is tried on C:, then
                // D:, then E:.
                oldpath = oldpath.Replace("C:", "D:");
                if (!File.Exists(oldpath))
                {
                    oldpath = oldpath.Replace("D:", "E:");
                    if (!File.Exists(oldpath))
                    {
                        // This message is returned only when none of the three paths exists. An
                        // empty return means aspnet_regiis was started.
                        return "找不到Aspnet_regiis.exe的文件路径!";
                    }
                }
            }
            // Process.Start returns at once, so the outcome of aspnet_regiis -i is not waited for
            // or checked here.
            Process.Start(oldpath, "-i");
            return "";
        }
        #endregion
    }
}
