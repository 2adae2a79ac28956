using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class FileOPTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "op_" + Guid.NewGuid().ToString("N") + ".txt");

        public void Dispose()
        {
            if (File.Exists(file)) File.Delete(file);
        }

        [Theory]
        [InlineData(true, new[] { "code|name", "01|苹果", "02|" })]
        [InlineData(false, new[] { "01|苹果", "02|" })]
        public void DataTabWriteTxt_WritesRowsAndOptionalTitle(bool withTitle, string[] expected)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("code");
            dt.Columns.Add("name");
            dt.Rows.Add("01", "苹果");
            dt.Rows.Add("02", DBNull.Value);

            Assert.True(FileOP.DataTabWriteTxt(dt, file, "|", withTitle));
            Assert.Equal(expected, File.ReadAllLines(file, System.Text.Encoding.Default));
        }

        [Fact]
        public void WriteLine_OverwritesTheFile()
        {
            FileOP.WriteLine(file, new List<string> { "a", "b", "c" });
            FileOP.WriteLine(file, new List<string>());
            Assert.Equal("", FileOP.ReadTxt(file));
        }

        [Fact]
        public void GetBakDataFile_KeepsFilesDatedInsideTheRange()
        {
            string dir = Path.Combine(CurProc.AppDir, "BakData", "t" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string name in new[] { "Up240101080000.pos", "Up240115120000.pos", "Up240301000000.pos", "readme.txt" })
                    File.WriteAllText(Path.Combine(dir, name), "");

                var list = FileOP.GetBakDataFile(240101080000, 240201000000);
                Assert.Equal(new ulong[] { 240101080000, 240115120000 }, list.Where(p => p.fileName.StartsWith(dir)).Select(p => p.date).OrderBy(d => d));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
