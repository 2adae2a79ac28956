using System;
using System.IO;
using System.Text;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    public class IniFileTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "ini_" + Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            if (File.Exists(path)) File.Delete(path);
        }

        [Theory]
        [InlineData("DBINFO", "ServerAddr", "10.0.0.5")]   // plain value
        [InlineData("dbinfo", "SERVERADDR", "10.0.0.5")]   // section and key ignore case
        [InlineData("DBINFO", "Port", "3306")]             // spaces round '=' are trimmed
        [InlineData("DBINFO", "DBName", "pos db")]         // surrounding quotes are removed
        [InlineData("DBINFO", "DBUser", "def")]            // commented-out key is not read
        [InlineData("DBINFO", "DBPwd", "def")]             // missing key
        [InlineData("OTHER", "Port", "1")]                 // same key name in another section
        [InlineData("NONE", "Port", "def")]                // missing section
        public void IniReadValue_FollowsProfileStringRules(string section, string key, string expected)
        {
            File.WriteAllText(path, "; comment\r\n[DBINFO]\r\nServerAddr=10.0.0.5\r\n  Port = 3306 \r\nDBName=\"pos db\"\r\n;DBUser=sa\r\n[OTHER]\r\nPort=1\r\n", Encoding.Default);
            Assert.Equal(expected, new IniFile(path).IniReadValue(section, key, "def"));
        }

        [Fact]
        public void IniReadValue_MissingFile_GivesDefault()
        {
            Assert.Equal("", new IniFile(path).IniReadValue("DBINFO", "Port"));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void IniWriteValue_CreatesReplacesAndAddsKeysInsideTheirSection()
        {
            IniFile ini = new IniFile(path);
            ini.IniWriteValue("DBINFO", "Port", "3326");
            ini.IniWriteValue("UserInfo", "Jh", "001");
            ini.IniWriteValue("dbinfo", "PORT", "3307");
            ini.IniWriteValue("DBINFO", "DBName", "门店库");

            Assert.Equal("3307", ini.IniReadValue("DBINFO", "Port"));
            Assert.Equal("门店库", ini.IniReadValue("DBINFO", "DBName"));
            Assert.Equal("001", ini.IniReadValue("UserInfo", "Jh"));
            Assert.Equal(new[] { "[DBINFO]", "PORT=3307", "DBName=门店库", "[UserInfo]", "Jh=001" }, File.ReadAllLines(path, Encoding.Default));
        }
    }
}
