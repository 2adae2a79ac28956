using System;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace MILELOR.Utility
{
    /// <summary>
    /// 硬件信息。WMI values come back empty where WMI cannot be read.
    /// </summary>
    public class HardwareEx
    {
        /// <summary>
        /// 读WMI类第一个实例的属性值,读不到返回空串
        /// </summary>
        private static string GetWmiValue(string className, string propertyName)
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + propertyName + " FROM " + className))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        object value = mo[propertyName];
                        if (value != null && value.ToString().Trim() != "")
                            return value.ToString().Trim();
                    }
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// CPU序列号
        /// </summary>
        public string GetCpuID()
        {
            return GetWmiValue("Win32_Processor", "ProcessorId");
        }

        /// <summary>
        /// 硬盘型号
        /// </summary>
        public string GetDiskId()
        {
            return GetWmiValue("Win32_DiskDrive", "Model");
        }

        /// <summary>
        /// 主板BIOS序列号
        /// </summary>
        public string GetBIOSNumber()
        {
            return GetWmiValue("Win32_BIOS", "SerialNumber");
        }

        /// <summary>
        /// 计算机名
        /// </summary>
        public string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// 当前登录用户名
        /// </summary>
        public string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// 物理内存(字节数)
        /// </summary>
        public string GetTotalPhysicalMemory()
        {
            return GetWmiValue("Win32_ComputerSystem", "TotalPhysicalMemory");
        }

        /// <summary>
        /// 系统类型,如 x64-based PC
        /// </summary>
        public string GetSystemType()
        {
            return GetWmiValue("Win32_ComputerSystem", "SystemType");
        }

        /// <summary>
        /// 第一块在用网卡的IPv4地址
        /// </summary>
        public string GetIPAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                var ip = ni.GetIPProperties().UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
                if (ip != null)
                    return ip.Address.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 第一块在用网卡的MAC地址,如 00:1A:2B:3C:4D:5E
        /// </summary>
        public string GetMacAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;
                byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
                if (mac.Length > 0)
                    return string.Join(":", mac.Select(b => b.ToString("X2")));
            }
            return string.Empty;
        }

        /// <summary>
        /// 操作系统版本
        /// </summary>
        public static string Get_OSVersion()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// CPU名称
        /// </summary>
        public static string GetCPUName()
        {
            return GetWmiValue("Win32_Processor", "Name");
        }

        /// <summary>
        /// 主板型号
        /// </summary>
        public static string GetBoardName()
        {
            return GetWmiValue("Win32_BaseBoard", "Product");
        }

        /// <summary>
        /// 系统盘,如 C:\ ;失败时msg给出原因
        /// </summary>
        public static string WinDrive(ref string msg)
        {
            try
            {
                return Path.GetPathRoot(Environment.SystemDirectory);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// 路径所在盘,如 D:\ ;失败时msg给出原因
        /// </summary>
        public static string GetDriveLetterFromPath(string path, ref string msg)
        {
            try
            {
                return Path.GetPathRoot(path);
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// 磁盘可用空间(字节);失败时msg给出原因并返回0
        /// </summary>
        public static long GetFreeSpace(string drive, ref string msg)
        {
            try
            {
                return new DriveInfo(drive).AvailableFreeSpace;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return 0;
            }
        }
    }
}
