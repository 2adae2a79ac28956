/*
 * Supports the self-update cycle of a WinForms client. The main program's assembly version is
 * compared with a server version, and if the server is newer, BwUpDate.exe in the startup folder
 * is launched with the host address and target version. UpUpdateSoft first refreshes that updater
 * by downloading a newer BwUpDate.exe, judged by the file version GetUpdateVer reads. A marker
 * file update.upd is checked by IsLastTimeUp and removed by DelUpDateFile, and each method logs
 * its own exceptions.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using MILELOR.Utility;
using MILELOR.Printer.Model;
using MILELOR.Printer.BLL;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// BizUpdateApp 的摘要说明

    /// </summary>
    public class BizUpdateApp
    {
        

        /// <summary>
        /// 获取本地当前主程序程序版本号
        /// </summary>
        /// <returns></returns>
        public static string BizGetLocalVer()
        {
            // Fallback returned when any step of reading the executable's version throws.
            string localVer = "1.0.0.1";

            try
            {
                string mainExeName = Application.ExecutablePath;
                // This reads the assembly version of the running executable, not the file version
                // that GetUpdateVer reads for the updater.
                Assembly assembly = Assembly.LoadFile(mainExeName);
                AssemblyName name = assembly.GetName();
                localVer = name.Version.ToString();

            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);
            }

            return localVer;
        }

        /// <summary>
        /// 开启升级，调起升级程序，发送本地版本号，供升级程序判断决定是否要升级。
        /// </summary>
        /// <param name="vServerVer">服务器版本号</param>
        public static void BizUpdate(Version vServerVer)
        {
            string cmdPath= Application.StartupPath;

            try
            {
                string sLocalVer = BizGetLocalVer();
                Version vLocalVer = new Version(sLocalVer);

                if (vServerVer > vLocalVer)
                {
                    //启动升级程序
                    if (File.Exists(Path.Combine(cmdPath, "BwUpDate.exe")))
                    {
                        //升级程序开启
                        ProcessStartInfo psi = new ProcessStartInfo();

                        psi.WorkingDirectory = cmdPath;
                        string hostAdd = SysPara.hostAddr;
                        // The arguments are the host address and the server version, separated by
                        // a single space, in that order.
                        psi.Arguments = hostAdd + " " + UtilityHandler.ToStringEx(vServerVer);
                        psi.FileName = "BwUpDate.exe";

                        Process.Start(psi);

                    }
                    else
                    {
                        MessageBox.Show("没有发现任何升级程序！");
                    }

                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp), ex);
            }
           
        }

        /// <summary>
        /// 更新C/S 升级程序
        /// </summary>
        /// <param name="sVer">服务器版本号</param>
        public static void UpUpdateSoft(string sVer)
        {
            try
            {
                using (WebClient client =new WebClient())
                {

                Version vServerVer = new Version(sVer);
                Version vLocalVer = new Version(GetUpdateVer());

                if (vServerVer > vLocalVer)
                {
                    Uri host = new Uri(SysPara.svrAddr);
                    // Only the scheme, host and port of svrAddr are kept; any path in the server
                    // address is dropped, so the updater is fetched from the root of that origin.
                    string downUrl = string.Format("{0}://{1}:{2}/BwUpDate.exe", host.Scheme, host.Host, host.Port);
                    // Overwrites the existing updater in the startup folder.
                    client.DownloadFile(downUrl, Path.Combine(Application.StartupPath, "BwUpDate.exe"));

                }
                }




            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp), ex);
            }
        }

        public static string GetUpdateVer()
        {
            // Returned when BwUpDate.exe is absent, so callers treat a missing updater as the
            // lowest version.
            string ver = "1.0.0.0";

            try
            {
                string startPath = Application.StartupPath;

                string upexe = Path.Combine(startPath, "BwUpDate.exe");
                if (File.Exists(upexe))
                {
                    FileVersionInfo fv=FileVersionInfo.GetVersionInfo(upexe);
                    ver = fv.FileVersion;
                }
                

                return ver;
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);

                return "";
            }
        }

        /// <summary>
        /// 判断是不是再次重新升级
        /// </summary>
        /// <returns></returns>
        public static bool IsLastTimeUp()
        {
            bool result = false;

            try
            {
                string startPath = Application.StartupPath;

                string upexe = Path.Combine(startPath, "update.upd");
                // Only the marker's presence matters; its content is never read.
                if (File.Exists(upexe))
                {
                    result = true;
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp), ex);
            }

            return result;
        }

        /// <summary>
        /// 删除升级判断文件
        /// </summary>
        /// <returns></returns>
        public static bool DelUpDateFile()
        {
            bool result = false;

            try
            {
                string startPath = Application.StartupPath;

                string upexe = Path.Combine(startPath, "update.upd");
                if (File.Exists(upexe))
                {
                    File.Delete(upexe);
                    // True only when the marker existed and was deleted; a missing file gives
                    // false.
                    result = true;
                }
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp), ex);
            }

            return result;
        }


        public static bool UpdateDB(string dbtype,string sql)
        {
            return true;
        }
    }
}
