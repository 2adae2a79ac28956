using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.ShopMall;
using Xunit;

namespace BackEnd.Tests.FoodModel
{
    /// <summary>Computed properties of the Food model classes.</summary>
    public class ComputedPropertyTests
    {
        [Fact]
        public void VipTotAmt_ReadsNullAsZero()
        {
            var vip = new vip_infoParam { vip_totamt = null };
            Assert.Equal(0m, vip.vip_totamt);
            vip.vip_totamt = 12.5m;
            Assert.Equal(12.5m, vip.vip_totamt);
        }

        [Fact]
        public void ServiceDates_AreFormattedForIos()
        {
            var p = new pos_serviceParam { call_date = new DateTime(2023, 1, 2, 3, 4, 5) };
            Assert.Equal("2023-01-02 03:04:05", p.IOSCall_date);
            Assert.Equal(string.Empty, p.IOSHandel_date);
            p.handel_date = new DateTime(2023, 12, 31, 23, 59, 58);
            Assert.Equal("2023-12-31 23:59:58", p.IOSHandel_date);
        }

        [Fact]
        public void PrintMasterTitle1_IsTheSheetNo()
        {
            var m = new pos_printmasterParam { sheet_no = "XS0001" };
            Assert.Equal("XS0001", m.title1);
        }
    }

    /// <summary>The ZD member service settings are checked before any request is sent.</summary>
    public class ZDSettingsValidationTests
    {
        [Fact]
        public void GetToken_ReportsTheFirstMissingSetting_AndTrimsTheSettings()
        {
            string host = ZDUnitiy.Host, code = ZDUnitiy.TokenEncryptCode, db = ZDUnitiy.DBName;
            try
            {
                ZDUnitiy.Host = "  ";
                ZDUnitiy.TokenEncryptCode = null;
                ZDUnitiy.DBName = " db ";
                var res = ZDUnitiy.GetToken();
                Assert.False(res.bResult);
                Assert.Equal("智鼎Windows服务为空，请在后台设置后重启软件", res.errMsg);
                Assert.Equal("", ZDUnitiy.Host);
                Assert.Equal("", ZDUnitiy.TokenEncryptCode);
                Assert.Equal("db", ZDUnitiy.DBName);

                ZDUnitiy.Host = "http://127.0.0.1:1";
                res = ZDUnitiy.GetToken();
                Assert.False(res.bResult);
                Assert.Equal("智鼎Token加密串为空，请在后台设置后重启软件", res.errMsg);

                ZDUnitiy.TokenEncryptCode = "k";
                ZDUnitiy.DBName = "";
                res = ZDUnitiy.GetToken();
                Assert.Equal("智鼎账套数据库名为空，请在后台设置后重启软件", res.errMsg);
            }
            finally
            {
                ZDUnitiy.Host = host; ZDUnitiy.TokenEncryptCode = code; ZDUnitiy.DBName = db;
            }
        }
    }
}
