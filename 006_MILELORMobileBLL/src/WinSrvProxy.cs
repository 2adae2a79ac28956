/*
 * Controls a Windows service named "WinService" and its install scripts, and returns text to the
 * caller. Every method follows one convention: an empty or status string on success, and on any
 * exception the error is logged and its message returned instead, so callers can detect failure
 * only by reading the text. The install and uninstall methods briefly switch the process-wide
 * current directory to the BWMobileService subfolder, launch a batch file there and then restore
 * the directory. GetSrvState reads the in-process host field, while the other methods query the
 * service through ServiceController.
 */
using System;
using System.ServiceModel;
using MILELOR.Utility;
using System.ServiceProcess;

namespace MILELOR.Mobile.BLL
{
    public class WinSrvProxy
    {
        /// <summary>
        /// GetSrvState treats a null host as not started, the same message it gives for a Created
        /// or Faulted host.
        /// </summary>
        ServiceHost host = null;
        public string GetSrvState()
        {
            string Result = string.Empty;
            try
            {
                if (host == null)
                    return Result = "服务未正常启动";

                // Opening already counts as started, so the text can report success before the
                // host has finished opening.
                switch (host.State)
                {
                    case CommunicationState.Opening:
                    case CommunicationState.Opened:
                        Result = "服务已启动";
                        break;
                    case CommunicationState.Created:
                    case CommunicationState.Faulted:
                        Result = "服务未正常启动";
                        break;
                    case CommunicationState.Closing:
                    case CommunicationState.Closed:
                        Result = "服务已关闭";
                        break;
                    default:
                        break;
                }

                return Result;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(WinSrvProxy), e);
                return Result = e.Message;
            }
        }

        public string InstallationService()
        {
            string Result = string.Empty;
            try
            {             
                string strDir = System.Environment.CurrentDirectory; 
                 //将工作目录转换安装程序的路径
                System.Environment.CurrentDirectory = strDir + @"\BWMobileService";   
                try
                {
                    using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                    {
                        p.StartInfo.UseShellExecute = false;
                        p.StartInfo.FileName = "Install.bat";
                        p.StartInfo.CreateNoWindow = true;
                        // Start returns as soon as the script is launched, and disposing the
                        // Process object neither waits for nor ends it, so an empty result means
                        // only that the launch succeeded.
                        p.Start();
                    }
                }
                finally
                {
                    // Restored in finally so that a failed launch does not leave the whole process
                    // pointed at the subfolder; the current directory is shared by all threads.
                    System.Environment.CurrentDirectory = strDir;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(WinSrvProxy), e);
                Result = e.Message;
            }
            return Result;
        }

        /// <summary>
        /// Mirrors InstallationService with Uninstall.bat, including the same directory switch and
        /// restore.
        /// </summary>
        public string UninstallService()
        {
            string Result = string.Empty;
            try
            {
                string strDir = System.Environment.CurrentDirectory;
                //将工作目录转换安装程序的路径
                System.Environment.CurrentDirectory = strDir + @"\BWMobileService";   
                try
                {
                    using (System.Diagnostics.Process p = new System.Diagnostics.Process())
                    {
                        p.StartInfo.UseShellExecute = false;
                        p.StartInfo.FileName = "Uninstall.bat";
                        p.StartInfo.CreateNoWindow = true;
                        p.Start();
                    }
                }
                finally
                {
                    System.Environment.CurrentDirectory = strDir;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(WinSrvProxy), e);
                Result = e.Message;
            }
            return Result;
        }

        public string StartService()
        {
            string Result = string.Empty;
            try
            {
                // Start only sends the start request and does not wait for the Running state;
                // starting a service that is already running throws, and that message is returned.
                ServiceController service = new ServiceController("WinService");          
                using (service)
                {
                    //开启服务
                    service.Start();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(WinSrvProxy), e);
                Result = e.Message;
            }
            return Result;
        }

        public string StopService()
        {
            string Result = string.Empty;
            try
            {
                //创建ServiceController实例,为了关闭和查看运行状态
                ServiceController service = new ServiceController("WinService");
                // When the service cannot accept a stop (for example, when it is already stopped),
                // nothing is sent and the method still returns an empty string, the same as a
                // successful stop request.
                using (service)
                {
                    //关闭服务
                    if (service.CanStop)
                        service.Stop();
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(WinSrvProxy), e);
                Result = e.Message;
            }
            return Result;
        }

        public string SuspendOrContinueService()
        {
            string Result = string.Empty;
            try
            {
                //创建ServiceController实例
                ServiceController service = new ServiceController("WinService");
                using (service)
                {
                    // Toggles by current state: Running is paused and Paused is continued; pending
                    // states, or a service that does not support pausing, are left untouched with
                    // an empty result.
                    if (service.CanPauseAndContinue)
                    {
                        //如果是启动状态
                        if (service.Status == ServiceControllerStatus.Running)
                            service.Pause();//暂停
                        //如果是暂停状态
                        else if (service.Status == ServiceControllerStatus.Paused)
                            service.Continue();//继续
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(WinSrvProxy), e);
                Result = e.Message;
            }
            return Result;
        }

        public string CheckServiceStatus()
        {
            string Result = string.Empty;
            try
            {
                ServiceController service = new ServiceController("WinService");
                // Returns the enum name, such as "Running" or "Stopped"; if the service is not
                // installed, reading Status throws and the exception message comes back in the
                // same string.
                using (service)
                    Result = service.Status.ToString();
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(WinSrvProxy), e);
                Result = e.Message;
            }

            return Result;
        }
    }
}
