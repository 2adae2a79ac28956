using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 009's kitchen print format saved to the replacement (010 BizCookroomManage.UploadPrintFormat, as 009's style
    /// screen saves it) after 009's online login (010 BizSysOper): the layout and line length sent go into the store's
    /// format, which keeps its name and paper type, and is handed to the terminals as bi_printinfo.
    /// </summary>
    [Collection("PosData")]
    public class PrintFormatTests : IClassFixture<CentralServer>, System.IDisposable
    {
        public PrintFormatTests()
        {
            CentralServer.Company(9105);
            CentralServer.Sql("insert or replace into bi_printinfo(softid,print_no,print_name,temp_type,temp_len) values(9105,'01','热菜','80',48)");
            SysPara.svrAddr = CentralServer.Url;
            SysPara.Net = true;
        }

        public void Dispose()
        {
            SysPara.Net = false;
            SysPara.svrAddr = null;
        }

        [Fact]
        public void PrintFormat_SavedAfterLogin_IsInTheStore()
        {
            LoginUserResult login = new BizSysOper().Login(new UserInfo { iSoftid = 9105, sUserId = "1002", sUserPwd = "123", sIsfast = "0" });
            Assert.True(login.bResult, login.errMsg);
            SysPara.softid = login.softid;
            SysPara.Key = login.sKey;
            string style = IOEDString.Request("<Print><Title>厨打单</Title></Print>", "CHANGEME");

            Result saved = new BizCookroomManage().UploadPrintFormat(new bi_printinfoParam { softid = 9105, print_no = "01", print_text = style, temp_len = 32 });

            Assert.True(saved.bResult, saved.errMsg);
            System.Data.DataTable row = CentralServer.Query("select print_text,print_name || ':' || temp_type || ':' || temp_len as kept,last_change from bi_printinfo where softid=9105 and print_no='01'");
            Assert.Equal(style, row.Rows[0]["print_text"]);
            Assert.Equal("热菜:80:32", row.Rows[0]["kept"]);
            Assert.True(System.Convert.ToInt32(row.Rows[0]["last_change"]) > 0);
        }
    }
}
