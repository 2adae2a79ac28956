/*
 * Checks for application updates and hands the work to an external updater. It reads the running
 * executable's assembly version and compares it with a version supplied by the caller. When the
 * caller's version is newer, it launches BwUpDate.exe from the startup folder with the server
 * address and that version. It can also download a newer BwUpDate.exe from the server root, detect
 * or delete the update.upd marker file, and pass SQL through to the data layer. Every method
 * except UpdateDB logs exceptions itself and returns a default instead of throwing.
 */
using MILELOR.Utility;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizUpdateApp
    {
        public static string BizGetLocalVer()
        {
            // This fallback is returned if reading the version fails. Parallel.Invoke wraps any
            // exception from the lambda in an AggregateException, which the catch below logs.
            string sver = "1.0.0.1";
            try
            {
                Parallel.Invoke(() =>
                    {
                        string exefile = System.Windows.Forms.Application.ExecutablePath;
                        // The version comes from the loaded executable's assembly name, so it is
                        // the assembly version, not the file version read by GetUpdateVer.
                        var assembly = System.Reflection.Assembly.LoadFile(exefile);
                        var AssemblyName = assembly.GetName();
                        sver = AssemblyName.Version.ToString();
                        if (string.IsNullOrEmpty(sver))
                        {
                            sver = "1.0.0.1";
                        }
                    });
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);
            }

            return sver;
        }

        public static void BizUpdate(Version vServerVer)
        {
            string sPath = System.Windows.Forms.Application.StartupPath;
            //启动更新程序进行更新            
            try
            {
                string sLocVer = BizGetLocalVer();
                // A malformed local version string throws here, and the catch only logs it, so no
                // update starts.
                Version vLocalVer = new Version(sLocVer);
                // The updater starts only when the server version is strictly greater; an equal
                // version does nothing.
                if (vServerVer > vLocalVer)
                {
                    if (File.Exists(Path.Combine(sPath, "BwUpDate.exe")))
                    {
                        ProcessStartInfo info = new ProcessStartInfo();
                        info.WorkingDirectory = sPath;
                        string svrAddr = SysPara.svrAddr;
                        // The updater receives two space-separated arguments: the server address
                        // first, then the target version.
                        info.Arguments = svrAddr + " " + vServerVer.ToStringEx();
                        info.FileName = "BwUpDate.exe";
                        Process.Start(info);
                    }
                    else
                    {
                        MessageBox.Show("没有发现任何升级程序！");
                    }
                }             
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);
            }
        }

        /// <summary>
        /// 升级自动升级程序
        /// </summary>
        /// <param name="sVer">更新程序的版本号</param>
        public static void UpUpdateSoft(string sVer)
        {
            try
            {
                using (WebClient webclient = new WebClient())
                {
                    Version vNewVer = new Version(sVer);
                    // If GetUpdateVer fails it returns an empty string, and new Version("")
                    // throws. The catch then logs the error, so nothing is downloaded.
                    Version vOldVer = new Version(GetUpdateVer());
                    if (vNewVer > vOldVer)
                    {
                        var url = new Uri(SysPara.svrAddr);
                        string strFile = $"{url.Scheme}://{url.Host}:{url.Port}/BwUpDate.exe";
                        // The download overwrites any existing BwUpDate.exe in the startup folder.
                        webclient.DownloadFile(strFile, Path.Combine(System.Windows.Forms.Application.StartupPath, "BwUpDate.exe"));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);
            }
        }
        /// <summary>
        /// 取升级程序的版本号
        /// </summary>       
        public static string GetUpdateVer()
        {
            // When the updater is absent, this fallback is always older than any real version, so
            // UpUpdateSoft downloads it.
            string sver = "1.0.0.0";
            try
            {
                string sPath = System.Windows.Forms.Application.StartupPath;
                string f = Path.Combine(sPath, "BwUpDate.exe");
                if (File.Exists(f))
                {
                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(f);
                    // This reads the updater's file version from its version resource, not an
                    // assembly version.
                    sver = myFileVersionInfo.FileVersion;
                }
                return sver;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);
                return "";
            }
        }
        /// <summary>
        /// 检查上次是否升级
        /// </summary>
        public static bool IsLastTimeUp()
        {
            bool bLastTimeUp = false;
            try
            {
                string sPath = System.Windows.Forms.Application.StartupPath;
                // The presence of update.upd is the only signal checked; its contents are never
                // read.
                string f = Path.Combine(sPath, "update.upd");
                if (File.Exists(f))
                {
                    bLastTimeUp = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);
            }
            return bLastTimeUp;
        }

        public static bool DelUpDateFile()
        {
            bool bb = false;
            try
            {
                string sPath = System.Windows.Forms.Application.StartupPath;
                string f = Path.Combine(sPath, "update.upd");
                if (File.Exists(f))
                {
                    File.Delete(f);
                    // Returns true only when the marker existed and File.Delete did not throw; a
                    // missing file returns false.
                    bb = true;
                }
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BizUpdateApp),ex);
            }
            return bb;
        }
        /// <summary>
        /// 上传数据库SQL
        /// </summary>
        public static bool UpdateDB(string dbtype,string sql)
        {
             // Unlike the other methods, this has no catch here, so whatever DalCommon.UpDateDBSql
             // does on failure reaches the caller.
             return DalCommon.UpDateDBSql(dbtype, sql);
        }
    }
}
