using System;
using System.Collections.Generic;
using System.IO;
using MILELOR.DBUtility;
using MILELOR.Printer.BLL;
using MILELOR.Printer.BLL.WcfSrv;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.PrinterBLL
{
    /// <summary>
    /// The check of a sale upload sent to the printer service (010 BLUitil.ChkRequestData): the
    /// body is encrypted with the fixed service key and hashed with HashEncode.GetMD5; each
    /// outcome carries its ErrorCode number in sErrCode. And the print service's store of a sale
    /// (010 QianTaiXiaoShouBLL) in the order database that 009 ships, upgraded as at start.
    /// </summary>
    [Collection("PosData")]
    public class BLUitilTests : PosDataTest
    {
        private const string Body = "{\"upInfo\":\"sale\",\"updata\":\"[]\"}";

        [Theory]
        [InlineData("ok", true, ErrorCode.Ok)]
        [InlineData("wrong md5", false, ErrorCode.LoginError3)]
        [InlineData("no key", false, ErrorCode.LoginError12)]
        [InlineData("no md5", false, ErrorCode.LoginError12)]
        public void ChkRequestData_ReportsEachOutcomeWithItsCode(string fault, bool ok, ErrorCode code)
        {
            string json = IOEDString.Request(Body, "SVRKEY01");
            string md5 = HashEncode.GetMD5(json);
            string key = "any";
            if (fault == "wrong md5") md5 = HashEncode.GetMD5(json + "x");
            if (fault == "no key") key = "";
            if (fault == "no md5") md5 = null;

            Result result = BLUitil.ChkRequestData(json, md5, key);

            Assert.Equal(ok, result.bResult);
            Assert.Equal(((int)code).ToString(), result.sErrCode);
            if (ok) Assert.Equal(Body, result.oResult);
        }
    
        /// <summary>
        /// A till that sends an order again gets success and the order is not stored twice, whether
        /// it is still pending or already printed and archived.
        /// </summary>
        [Fact]
        public void Add_SkipsAnOrderAlreadyStoredOrArchived()
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            Exec(DbOperate.Down, File.ReadAllText(Path.Combine(root, "009_MILELORPrinter", "PosData", "Down.sql")));
            Exec(DbOperate.Up, File.ReadAllText(Path.Combine(root, "009_MILELORPrinter", "PosData", "Up.sql")));
            new BizUpgrade().Updata();
            const string sheet = "00700126121400001";
            Func<List<saleUpdata>> sale = () => new List<saleUpdata> { new saleUpdata
            {
                master = new pos_master { softid = 7, sheet_no = sheet, sheet_type = "11", branch_no = "000", oper_date = new DateTime(2026, 12, 14, 12, 0, 0), real_amt = 9 },
                detail = new List<pos_detail> { new pos_detail { softid = "7", sheet_no = sheet, sheet_sort = 1, item_id = 11, item_name = "noodles", sub_qty = 1, real_prc = 9 } },
                pay = new List<pos_pay> { new pos_pay { softid = "7", sheet_no = sheet, sheet_sort = 1, pay_way = "RMB", pay_amt = 9 } },
            } };
            QianTaiXiaoShouBLL bll = new QianTaiXiaoShouBLL();

            Assert.True(bll.Add(sale()).boolReturn);
            SaveReturnResult again = bll.Add(sale());
            Assert.True(again.boolReturn, again.message);
            Assert.True(bll.SaveDataTobak("7", sheet).boolReturn);
            Assert.True(bll.Add(sale()).boolReturn);

            Assert.Empty(Select(DbOperate.Up, "select sheet_no from pos_master").Rows);
            Assert.Single(Select(DbOperate.Up, "select sheet_no from pos_master_bak").Rows);
            Assert.Single(Select(DbOperate.Up, "select sheet_no from pos_detail_bak").Rows);
        }
    }
}
