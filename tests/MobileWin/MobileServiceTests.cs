using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MILELOR.Mobile.Win;
using Xunit;

namespace BackEnd.Tests.MobileWin
{
    public class MobileServiceTests
    {
        /// <summary>
        /// Started the way the README starts it (mono-service with a lock file) and ended the way
        /// mono-service is told to end: kill on the pid in the lock file.
        /// </summary>
        [Fact]
        public void Service_StartsUnderMonoServiceAndStopsOnKill()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MILELOR.Mobile.Win.exe");
            string lockFile = Path.Combine(Path.GetTempPath(), "mw_" + Guid.NewGuid().ToString("N") + ".lock");
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "--no-daemon -l:" + lockFile + " \"" + exe + "\"");
            psi.WorkingDirectory = Path.GetDirectoryName(exe);
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                for (int i = 0; i < 100 && !File.Exists(lockFile); i++) Thread.Sleep(100);
                Assert.True(File.Exists(lockFile));
                Thread.Sleep(500);
                Assert.False(p.HasExited);

                Process.Start("kill", File.ReadAllText(lockFile).Trim()).WaitForExit();
                Assert.True(p.WaitForExit(20000));
                Assert.Equal(0, p.ExitCode);
            }
            Assert.False(File.Exists(lockFile));
        }

        [Fact]
        public void GetSrvState_ReportsNotStartedWithoutAHost()
        {
            using (BWMobileOrderAssistant srv = new BWMobileOrderAssistant())
                Assert.Equal("服务未正常启动", srv.GetSrvState());
        }
    }
}
