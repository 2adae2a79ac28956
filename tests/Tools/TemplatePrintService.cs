using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace BackEnd.Tests.Tools
{
    /// <summary>
    /// The template print service (bwWebDriveSrv, the stand-in in stubs/) where the programs start it: Print\bwWebDriveSrv.exe
    /// beside the program's executable, which in the test process is the test host (Mono's Application.ExecutablePath is
    /// the command line's first argument). The build puts it beside the programs the tests join; it is copied there and
    /// taken away again with the copies this process started (under Mono their process name is mono's, which the
    /// programs' own KillPro does not match).
    /// </summary>
    internal static class TemplatePrintService
    {
        public static readonly string Exe = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");

        public static void Install()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Exe));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "bwWebDriveSrv.exe"), Exe, true);
        }

        /// <summary>Started as a Cloud till's login starts it, on the port its INI names; returns once it listens.</summary>
        public static void Start(int port)
        {
            File.WriteAllText(Path.ChangeExtension(Exe, "INI"), "[Option]\r\nSrvPort=" + port + "\r\n");
            Process.Start(Exe);
            for (int i = 0; i < 50; i++, Thread.Sleep(200))
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                }
            }
        }

        public static void Remove()
        {
            string me = Process.GetCurrentProcess().Id.ToString();
            foreach (string proc in Directory.GetDirectories("/proc"))
            {
                try
                {
                    string stat = File.ReadAllText(Path.Combine(proc, "stat"));
                    if (stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1] == me && File.ReadAllText(Path.Combine(proc, "cmdline")).Contains(Exe))
                        using (Process p = Process.GetProcessById(int.Parse(Path.GetFileName(proc)))) { p.Kill(); p.WaitForExit(); }
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is InvalidOperationException)
                {
                    // Not a process, or one that has ended.
                }
            }
            File.Delete(Exe);
            File.Delete(Path.ChangeExtension(Exe, "INI"));
        }
    }
}
