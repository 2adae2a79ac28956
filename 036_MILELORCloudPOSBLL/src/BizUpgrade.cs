/*
 * Exposes database upgrade and download steps through a shared DalUpgrade instance. It also
 * compares the server's version for this program with the local version, and when the server's is
 * newer it hands the update to an external updater process.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using MILELOR.Utility;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.BLL
{
    public class BizUpgrade
    {
        //升级
        public void Updata()
        {
            upgrade.UpdataLocalDb();
        }

        //下载
        public void UpdataDown()
        {
            upgrade.UpdataDown();
        }

        //更新            
        public static void UpdatePro()
        {
            // Yields the bare program name, e.g. "Pos.vshost.exe" becomes "Pos".
            string proName = MILELOR.Utility.CurProc.ModuleName.Replace(".vshost", "").Replace(".exe", "");

            var result = PosProxy.GetSysVer(proName);
            string ver = result.oResult.ToStringEx();
            // With this fallback there is no comma, so the check below ends without updating.
            if (string.IsNullOrWhiteSpace(ver)) ver = "1.0.0.1";

            // Expects "version,value", where the second part goes to UpUpdateSoft.
            string[] verArr = ver.Split(',');
            if (verArr.Length > 1)
            {
                Version newVer = new Version(verArr[0]);
                Version oldVer = new Version(BizUpdateApp.BizGetLocalVer());

                if (newVer > oldVer)
                {
                    BizUpdateApp.UpUpdateSoft(verArr[1]);
                    StartProcess("BwUpDate.exe", newVer.ToStringEx(), proName);
                }
            }
        }


        private static void StartProcess(string fileName, string ver, string name)
        {
            string exePath = MILELOR.Utility.CurProc.AppDir;
            // If the updater is absent, nothing is launched.
            if (File.Exists(Path.Combine(exePath, fileName)))
            {
                ProcessStartInfo info = new ProcessStartInfo();
                info.WorkingDirectory = exePath;
                string svrAddr = SysPara.svrAddr;

                // Space-separated arguments: new version, program name, then SysPara.srvUpdate.
                info.Arguments = ver + " " + name + " " + SysPara.srvUpdate;
                info.FileName = fileName;
                Process.Start(info);
            }
        }

        private DalUpgrade upgrade = new DalUpgrade();
    }
}
