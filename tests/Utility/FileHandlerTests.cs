using System;
using System.Drawing;
using System.IO;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class FileHandlerTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fh_" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void GetFileMD5_IsLowerCaseHex()
        {
            File.WriteAllText(Path.Combine(dir, "a.txt"), "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", FileHandler.GetFileMD5(Path.Combine(dir, "a.txt")));
        }

        [Theory]
        [InlineData("A01", "a01.png")]
        [InlineData("A0", "")]
        public void GetFileInfosByPath_MatchesNameWithoutExtension(string name, string expected)
        {
            File.WriteAllText(Path.Combine(dir, "a01.png"), "");
            File.WriteAllText(Path.Combine(dir, "A011.png"), "");
            string found = FileHandler.GetFileInfosByPath(dir, name);
            Assert.Equal(expected, found == "" ? "" : Path.GetFileName(found));
        }

        [Theory]
        [InlineData(400, 200, 100, 100, 50)] // scaled down, aspect kept
        [InlineData(60, 30, 100, 60, 30)]    // smaller image is not enlarged
        public void GetThumbNailImage_FitsWithinTheBox(int w, int h, int box, int expectW, int expectH)
        {
            using (Bitmap src = new Bitmap(w, h))
            using (Image thumb = FileHandler.GetThumbNailImage(src, box, box))
            {
                Assert.Equal(new Size(expectW, expectH), thumb.Size);
            }
        }

        [Fact]
        public void MoveFile_ReplacesAnExistingTarget()
        {
            string src = Path.Combine(dir, "src.txt");
            string dest = Path.Combine(dir, "grant", "dest.txt");
            File.WriteAllText(src, "new");
            Directory.CreateDirectory(Path.GetDirectoryName(dest));
            File.WriteAllText(dest, "old");

            Assert.True(FileHandler.MoveFile(src, dest));
            Assert.False(File.Exists(src));
            Assert.Equal("new", FileHandler.OpenText(dest));
        }
    }
}
