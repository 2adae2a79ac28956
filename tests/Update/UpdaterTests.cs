using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace BackEnd.Tests.Update
{
    /// <summary>
    /// Runs BwUpDate.exe the way a program starts it: from the program folder, under mono, on the
    /// display xvfb-run gives the test run.
    /// </summary>
    public class UpdaterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "upd_" + Guid.NewGuid().ToString("N"));

        public UpdaterTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(bin, "System.*.dll").Concat(new[] { Path.Combine(bin, "BwUpDate.exe") }))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.WriteAllText(Path.Combine(dir, "data.txt"), "v1");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private void MakeProgram(string folder, string name)
        {
            string file = Path.Combine(folder, name + ".exe");
            File.WriteAllText(file, "#!/bin/sh\necho " + name + " > restarted.txt\n");
            Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
        }

        private Process Start(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "BwUpDate.exe " + args);
            psi.WorkingDirectory = dir;
            psi.UseShellExecute = false;
            return Process.Start(psi);
        }

        private string Restarted()
        {
            string file = Path.Combine(dir, "restarted.txt");
            for (int i = 0; i < 50 && !File.Exists(file); i++) Thread.Sleep(100);
            return File.ReadAllText(file).Trim();
        }

        [Fact]
        public void Update_BacksUpCopiesUpdateAndRestartsTheProgram()
        {
            string update = Directory.CreateDirectory(Path.Combine(dir, "Update")).FullName;
            Directory.CreateDirectory(Path.Combine(dir, "back"));
            File.WriteAllText(Path.Combine(dir, "back", "stale.txt"), "old backup");
            File.WriteAllText(Path.Combine(update, "data.txt"), "v2");
            MakeProgram(dir, "MILELOR.Cloud.POS");
            MakeProgram(update, "MILELOR.Cloud.POS");

            using (Process p = Start("1.0.0.2 MILELOR.Cloud.POS"))
                Assert.True(p.WaitForExit(60000));

            Assert.Equal("v1", File.ReadAllText(Path.Combine(dir, "back", "data.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "back", "stale.txt")));
            Assert.Equal("v2", File.ReadAllText(Path.Combine(dir, "data.txt")));
            Assert.Equal("MILELOR.Cloud.POS", Restarted());
        }

        /// <summary>
        /// One program is started again: the catering one before the printer one before the named
        /// one; a name is taken only when it is the second of exactly two arguments.
        /// </summary>
        [Theory]
        [InlineData("2.0,1.0 MyShop http://127.0.0.1:8080/", new[] { "MyShop", "MILELOR.Cloud.POS" }, "MILELOR.Cloud.POS")]
        [InlineData("2.0 MyShop", new[] { "MyShop", "MILELOR.Printer" }, "MILELOR.Printer")]
        [InlineData("2.0 MyShop", new[] { "MILELOR.Printer", "MILELOR.Cloud.POS.Food" }, "MILELOR.Cloud.POS.Food")]
        public void Update_RestartsOneProgramByItsOrder(string args, string[] programs, string expected)
        {
            string update = Directory.CreateDirectory(Path.Combine(dir, "Update")).FullName;
            foreach (string name in programs) MakeProgram(update, name);

            using (Process p = Start(args))
                Assert.True(p.WaitForExit(60000));

            Assert.Equal(expected, Restarted());
        }

        /// <summary>
        /// Without its version argument, or without an Update folder, the updater stops on a
        /// message box and leaves the program as it was: the first is logged beside the exe, the
        /// second has taken its backup.
        /// </summary>
        [Theory]
        [InlineData("", "Log/Update{0:yyyyMMdd}.Log", "Main(")]
        [InlineData("1.0.0.2", "back/data.txt", "v1")]
        public void Update_StopsOnAMessageAndLeavesTheProgram(string args, string file, string text)
        {
            string path = Path.Combine(dir, string.Format(file, DateTime.Now));
            using (Process p = Start(args))
            {
                for (int i = 0; i < 300 && !File.Exists(path); i++) Thread.Sleep(100);
                Thread.Sleep(1000);
                bool waiting = !p.HasExited;
                if (waiting) p.Kill();
                Assert.True(waiting);
            }
            Assert.Contains(text, File.ReadAllText(path));
            Assert.Equal("v1", File.ReadAllText(Path.Combine(dir, "data.txt")));
        }
    }
}
