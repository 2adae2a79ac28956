using System;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.BLL.WeCharOrder;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// Sale sheet numbers from 040's BizSheetNo in local mode, through 041's MySQL managers, on the
    /// MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class BSheetNoTests : IDisposable
    {
        public BSheetNoTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table pos_sheetno(softid int, branch_no varchar(6), jh_no varchar(2), oper_date varchar(10), max_flow int)");
            DBHelperMySQL.ExecuteSql("create table pos_master(softid int, sheet_no varchar(20))");
            DBHelperMySQL.ExecuteSql("create table pos_master_bak(softid int, sheet_no varchar(20))");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists pos_sheetno");
            DBHelperMySQL.ExecuteSql("drop table if exists pos_master");
            DBHelperMySQL.ExecuteSql("drop table if exists pos_master_bak");
        }

        private static pos_sheetnoParam Request()
        {
            // The shape the till sends (032 BizCommon.GetSheetNo) for a NETPOS trade.
            return new pos_sheetnoParam { softid = 1, branch_no = "0001", jh_no = "01", oper_date = DateTimeEx.GetNowDate, ISPosTrade = true };
        }

        /// <summary>
        /// Numbers are branch + terminal + yyMMdd + a five-digit daily counter that moves on with
        /// every call, and a number already taken by a stored sheet is skipped.
        /// </summary>
        [Fact]
        public void GetSaleSheetNo_CountsOnAndSkipsStoredSheets()
        {
            var biz = new BizSheetNo();
            string prefix = "000101" + DateTime.Now.ToString("yyMMdd");

            Assert.Equal(prefix + "00001", biz.GetSaleSheetNo(Request()).sheetNo);
            Assert.Equal(prefix + "00002", biz.GetSaleSheetNo(Request()).sheetNo);
            Assert.Equal(prefix + "00003", biz.GetSaleSheetNo(Request()).sheetNo);

            DBHelperMySQL.ExecuteSql("insert into pos_master(softid, sheet_no) values(1, '" + prefix + "00004')");
            Assert.Equal(prefix + "00005", biz.GetSaleSheetNo(Request()).sheetNo);
        }

        /// <summary>
        /// A number already taken by a backed-up sheet, with no sheet left in pos_master, is
        /// skipped as well.
        /// </summary>
        [Fact]
        public void GetSaleSheetNo_SkipsNumberOfBackedUpSheet()
        {
            var biz = new BizSheetNo();
            string prefix = "000101" + DateTime.Now.ToString("yyMMdd");

            Assert.Equal(prefix + "00001", biz.GetSaleSheetNo(Request()).sheetNo);
            DBHelperMySQL.ExecuteSql("insert into pos_master_bak(softid, sheet_no) values(1, '" + prefix + "00002')");
            Assert.Equal(prefix + "00003", biz.GetSaleSheetNo(Request()).sheetNo);
        }

        /// <summary>
        /// A second terminal at the branch keeps its own daily counter: after another terminal
        /// has opened today's counter, the second one's numbers still count on.
        /// </summary>
        [Fact]
        public void GetSaleSheetNoKC_SecondTerminalCountsOn()
        {
            var biz = new BizWeCharOrder();
            string date = DateTime.Now.ToString("yyMMdd");

            Assert.Equal("000101" + date + "00001", biz.GetSaleSheetNoKC(Request()));
            var second = Request();
            second.jh_no = "02";
            Assert.Equal("000102" + date + "00001", biz.GetSaleSheetNoKC(second));
            second = Request();
            second.jh_no = "02";
            Assert.Equal("000102" + date + "00002", biz.GetSaleSheetNoKC(second));
        }
    }
}
