using Microsoft.Win32;
using System;
using System.Security.Principal;

namespace MILELOR.Utility
{
    /// <summary>
    /// Windows相关工具类集合
    /// </summary>
    public static class UtilityWindows
    {

        /// <summary>
        /// 获取系统的默认区域设置标识符（LCID）
        /// </summary>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetSystemDefaultLCID")]
        public static extern int GetSystemDefaultLCID();

        /// <summary>
        /// 23:59:59
        /// </summary>
        public const int LOCALE_STIME = 4099;
        /// <summary>
        /// 2000-12-31
        /// </summary>
        public const int LOCALE_SSHORTDATE = 31;
        /// <summary>
        /// 2000年12月31日
        /// </summary>
        public const int LOCALE_SLONGDATE = 32;

        ///   <summary>   
        ///   设置区域信息  
        ///   </summary>
        ///   <param   name="Locale">区域标识符</param>
        ///   <param   name="LCType">信息类型</param>
        /// <param   name="LpLCData">区域信息</param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "SetLocaleInfoA")]
        public static extern int SetLocaleInfo(int Locale, int LCType, string LpLCData);

        /// <summary>
        /// 设置系统日期时间格式
        /// </summary>
        public static void SetDateTimeFormat()
        {
            try
            {
                // Changes are written to the system default locale, not to the current user's or
                // thread's culture.
                int lcid = GetSystemDefaultLCID();
                // The three calls run in this order, and each one's return value is ignored. If
                // one of them fails, the later calls still run. Any exception is swallowed, so the
                // caller never learns whether the formats changed.
                SetLocaleInfo(lcid, LOCALE_STIME, "HH:mm:ss");
                SetLocaleInfo(lcid, LOCALE_SSHORTDATE, "yyyy-MM-dd");
                // The long date gets the same numeric pattern as the short date, so both display
                // as 2000-12-31.
                SetLocaleInfo(lcid, LOCALE_SLONGDATE, "yyyy-MM-dd");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 是否Windows10 
        /// 1809 Build 17763Windows 10 October 2018 Update version 1809.Windows Server 2019 Dec 2018
        /// (雲端和伺服器) 1903 Build 18362Windows 10 May 2019 Update version 1903 May 2019 (雲端和伺服器)
        /// 1909 Build 18363Windows 10 November 2019 Update version 1909 Nov 2019 (雲端和伺服器)
        /// 2004 Build 19041Windows 10 May 2020 Update version 2004 May 2020 (雲端和伺服器)
        /// 20H2 Build 19042Windows 10 October 2020 Update version 20H2 Nov 2020 (雲端和伺服器)
        /// 21H1 Build 19043Windows 10 May 2021 Update version 21H1 May 2021 (雲端和伺服器)
        /// 21H2 Build 19044Windows 10 November 2021 Update version 21H2 Nov 2021 (雲端和伺服器)
        /// </summary>
        public static bool IsWindows10()
        {
            bool IsWindows10 = false;
            try
            {
                // This returns false when the key or the value is missing, and also on any
                // exception.
                using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    if (subKey != null)
                    {
                        object currentBuild = subKey.GetValue("CurrentBuild"); //获取build值
                        if (currentBuild != null)
                        {
                            // 17763 is the build number of Windows 10 version 1809, so this is
                            // true for 1809 and every later build. A non-numeric CurrentBuild
                            // value makes int.Parse throw, which is logged and yields false.
                            if (null != currentBuild && 17763 <= int.Parse(currentBuild.ToString()))
                            {
                                IsWindows10 = true;
                            }
                            return IsWindows10;
                        }
                        return IsWindows10;
                    }
                    return IsWindows10;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(UtilityWindows), ex);
            }
            return IsWindows10;
        }

        /// <summary>
        /// 判断是否管理员
        /// </summary>
        /// <returns></returns>
        public static bool IsAdministrator()
        {
            // This checks the token of the current process. Under UAC without elevation, the
            // Administrator role check can return false even for a member of that group.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principral = new WindowsPrincipal(identity);
            return principral.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
