using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceProcess;

namespace MILELOR.Utility
{
    /// <summary>
    /// Windows服务管理
    /// </summary>
    public class SvrManager
    {
        /// <summary>
        /// 门店餐饮服务名
        /// </summary>
        public const string MainServiceName = "BWPOSSrv";

        /// <summary>
        /// 门店餐饮服务程序
        /// </summary>
        public const string MainServiceExeName = "MILELOR.Food.WindowsPOSSrv.exe";

        private const int SC_MANAGER_ALL_ACCESS = 0xF003F;
        private const int SERVICE_ALL_ACCESS = 0xF01FF;
        private const int SERVICE_WIN32_OWN_PROCESS = 0x10;
        private const int SERVICE_AUTO_START = 2;
        private const int SERVICE_ERROR_NORMAL = 1;
        private static readonly TimeSpan waitTime = TimeSpan.FromSeconds(60);

        /// <summary>
        /// 服务控制管理器句柄,Install时打开,DisConnect时关闭
        /// </summary>
        private static IntPtr scManager = IntPtr.Zero;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr OpenSCManager(string machineName, string databaseName, int desiredAccess);

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr CreateService(IntPtr hSCManager, string serviceName, string displayName, int desiredAccess, int serviceType,
            int startType, int errorControl, string binaryPathName, string loadOrderGroup, IntPtr tagId, string dependencies, string serviceStartName, string password);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool CloseServiceHandle(IntPtr handle);

        /// <summary>
        /// 已安装的服务;Mono没有Windows服务管理器(GetServices未实现),视为没有服务
        /// </summary>
        private static ServiceController[] Services()
        {
            try
            {
                return ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                return new ServiceController[0];
            }
        }

        private static ServiceController Find(string name)
        {
            return Services().FirstOrDefault(s => string.Equals(s.ServiceName, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 服务是否都已安装
        /// </summary>
        public static bool ServiceIsExisted(params string[] names)
        {
            var services = Services();
            return names.All(n => services.Any(s => string.Equals(s.ServiceName, n, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// 服务状态,见SvrState;启动中/继续中算运行,停止中算停止,暂停中算暂停
        /// </summary>
        public static int Type(string name)
        {
            using (ServiceController sc = Find(name))
            {
                if (sc == null)
                    return (int)SvrState.None;
                switch (sc.Status)
                {
                    case ServiceControllerStatus.Running:
                    case ServiceControllerStatus.StartPending:
                    case ServiceControllerStatus.ContinuePending:
                        return (int)SvrState.Running;
                    case ServiceControllerStatus.Paused:
                    case ServiceControllerStatus.PausePending:
                        return (int)SvrState.Paused;
                    default:
                        return (int)SvrState.Stopped;
                }
            }
        }

        /// <summary>
        /// 启动服务;已在运行时返回false,msg为"服务已经启动"。isWait为true时等到服务运行
        /// </summary>
        public static bool Runing(string name, ref string msg, string[] args, bool isWait = false)
        {
            try
            {
                using (ServiceController sc = Find(name))
                {
                    if (sc == null)
                    {
                        msg = "服务不存在";
                        return false;
                    }
                    if (sc.Status == ServiceControllerStatus.Running)
                    {
                        msg = "服务已经启动";
                        return false;
                    }
                    if (sc.Status == ServiceControllerStatus.Paused)
                        sc.Continue();
                    else
                        sc.Start(args ?? new string[0]);
                    if (isWait)
                        sc.WaitForStatus(ServiceControllerStatus.Running, waitTime);
                    return true;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 停止服务并等到已停止;已停止的直接返回true
        /// </summary>
        public static bool Stop(string name, ref string msg)
        {
            try
            {
                using (ServiceController sc = Find(name))
                {
                    if (sc == null)
                    {
                        msg = "服务不存在";
                        return false;
                    }
                    if (sc.Status != ServiceControllerStatus.Stopped)
                    {
                        sc.Stop();
                        sc.WaitForStatus(ServiceControllerStatus.Stopped, waitTime);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 安装为自动启动的服务
        /// </summary>
        public static bool Install(string name, string exePath, ref string msg)
        {
            if (scManager == IntPtr.Zero)
                scManager = OpenSCManager(null, null, SC_MANAGER_ALL_ACCESS);
            if (scManager == IntPtr.Zero)
            {
                msg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                return false;
            }
            IntPtr service = CreateService(scManager, name, name, SERVICE_ALL_ACCESS, SERVICE_WIN32_OWN_PROCESS, SERVICE_AUTO_START,
                SERVICE_ERROR_NORMAL, "\"" + exePath + "\"", null, IntPtr.Zero, null, null, null);
            if (service == IntPtr.Zero)
            {
                msg = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                return false;
            }
            CloseServiceHandle(service);
            return true;
        }

        /// <summary>
        /// 关闭服务控制管理器连接
        /// </summary>
        public static void DisConnect()
        {
            if (scManager != IntPtr.Zero)
            {
                CloseServiceHandle(scManager);
                scManager = IntPtr.Zero;
            }
        }
    }
}
