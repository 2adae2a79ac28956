using System;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.Threading;
using MILELOR.Mobile.Srv;
using MILELOR.Mobile.Win;
using Xunit;

namespace BackEnd.Tests.MobileWin
{
    public class MobileServiceTests
    {
        /// <summary>
        /// Started the way the README starts it (mono-service with a lock file, from the program's build folder
        /// with its config: SrvIp/SrvPort 127.0.0.1:8088), answering a client of 020's Service1 at the host its
        /// OnStart opens, and ended the way mono-service is told to end: kill on the pid in the lock file.
        /// </summary>
        [Fact]
        public void Service_HostsService1UnderMonoServiceAndStopsOnKill()
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "034_MILELORMobileWin", "bin", "Debug", "MILELOR.Mobile.Win.exe"));
            string lockFile = Path.Combine(Path.GetTempPath(), "mw_" + Guid.NewGuid().ToString("N") + ".lock");
            ProcessStartInfo psi = new ProcessStartInfo("mono-service", "--no-daemon -l:" + lockFile + " \"" + exe + "\"");
            psi.WorkingDirectory = Path.GetDirectoryName(exe);
            psi.UseShellExecute = false;
            using (Process p = Process.Start(psi))
            {
                for (int i = 0; i < 100 && !File.Exists(lockFile); i++) Thread.Sleep(100);
                Assert.True(File.Exists(lockFile));
                ChannelFactory<IService1> client = new ChannelFactory<IService1>(new BasicHttpBinding(), "http://127.0.0.1:8088/Service1");
                string reply = null;
                for (int i = 0; i < 50 && reply == null; i++)
                {
                    try { reply = client.CreateChannel().DoWork("a", "b"); }
                    catch (EndpointNotFoundException) { Thread.Sleep(200); }
                }
                Assert.Equal("json:a,key:b", reply);
                client.Close();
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
