using System;
using System.IO;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class LogTests
    {
        [Fact]
        public void DeleteLog_RemovesOldFilesAndEmptiedFolders_KeepsRecentOnes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "log_" + Guid.NewGuid().ToString("N"));
            string oldDay = Directory.CreateDirectory(Path.Combine(dir, "20200101")).FullName;
            string today = Directory.CreateDirectory(Path.Combine(dir, "today")).FullName;
            File.WriteAllText(Path.Combine(oldDay, "Error.log"), "x");
            File.SetLastWriteTime(Path.Combine(oldDay, "Error.log"), DateTime.Now.AddDays(-(Log.KeepDays + 1)));
            File.WriteAllText(Path.Combine(today, "Error.log"), "x");
            File.WriteAllText(Path.Combine(dir, "old.log"), "x");
            File.SetLastWriteTime(Path.Combine(dir, "old.log"), DateTime.Now.AddDays(-(Log.KeepDays + 1)));
            try
            {
                Log.DeleteLog(dir);
                Assert.False(Directory.Exists(oldDay));
                Assert.False(File.Exists(Path.Combine(dir, "old.log")));
                Assert.True(File.Exists(Path.Combine(today, "Error.log")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WriteLog_AppendsExceptionAndTypeToTodaysErrorFile()
        {
            string file = Path.Combine(Log.LogDir, DateTime.Now.ToString("yyyyMMdd"), "Error.log");
            string marker = Guid.NewGuid().ToString("N");
            // A shared test host leaves closed screens whose background threads keep logging (network
            // checks, a scale's polling), so only what was added from here on is read.
            long start = File.Exists(file) ? new FileInfo(file).Length : 0;
            Log.WriteLog(typeof(LogTests), new InvalidOperationException(marker));
            Log.Error("second " + marker, null);

            string text;
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Seek(start, SeekOrigin.Begin);
                text = new StreamReader(stream).ReadToEnd();
            }
            Assert.Contains(typeof(LogTests).FullName + " System.InvalidOperationException: " + marker, text);
            Assert.Contains("second " + marker, text);
        }
    }
}
