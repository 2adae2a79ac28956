using System;
using System.IO;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// 036 BizSysOper keeps the till's terminal number under the trade's name: the registry value
    /// "{trade}{softid}{branch}JhNo" and the file FensaDex\{trade}\{softid}\Config.ini in the user's
    /// application data. The retail trade's name is Business, whatever other names stand for its value.
    /// </summary>
    public class TradeNameKeyTests
    {
        [Fact]
        public void AddRegInfo_KeysTheTerminalNumberByTheTradeName()
        {
            PosTrade trade = SysPara.Trade;
            int softid = SysPara.softid;
            string branch = SysPara.BranchNo;
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FensaDex", "Business", "990017");
            SysPara.Trade = PosTrade.Business;
            SysPara.softid = 990017;
            SysPara.BranchNo = "0009";
            try
            {
                Assert.True(BizSysOper.AddRegInfo("31"));

                Assert.Equal("31", BizSysOper.GetRegValue("Business9900170009JhNo"));
                Assert.Equal("31", new IniFile(Path.Combine(dir, "Config.ini")).IniReadValue("0009", "JhNo"));
            }
            finally
            {
                BizSysOper.DelRegItem("Business9900170009JhNo");
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                SysPara.Trade = trade;
                SysPara.softid = softid;
                SysPara.BranchNo = branch;
            }
        }
    }
}
