using System;
using System.IO;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class ZipTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "zip_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        private string MakeSource()
        {
            string src = Path.Combine(root, "src");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "a.txt"), "门店数据");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "b");
            return src;
        }

        [Theory]
        [InlineData("")]
        [InlineData("secret")]
        public void CompressDirectory_ThenUnZip_RestoresTheTree(string password)
        {
            string zip = Path.Combine(root, "out", "data.zip");
            Zip.CompressDirectory(MakeSource(), zip, null, password);

            string dest = Path.Combine(root, "dest");
            File.WriteAllText(Path.Combine(Directory.CreateDirectory(dest).FullName, "a.txt"), "old");
            Assert.Equal("", Zip.UnZip(zip, dest, null, "zip", password));
            Assert.Equal("门店数据", File.ReadAllText(Path.Combine(dest, "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(dest, "sub", "b.txt")));
        }

        [Fact]
        public void UnZip_WrongPasswordOrMissingArchive_Fails()
        {
            string zip = Path.Combine(root, "data.zip");
            Zip.CompressDirectory(MakeSource(), zip, null, "secret");

            Assert.NotEqual("", Zip.UnZip(zip, Path.Combine(root, "dest"), null, "zip", "wrong"));
            Assert.False(Zip.UnZip(Path.Combine(root, "none.rar"), Path.Combine(root, "dest")));
        }
    }
}
