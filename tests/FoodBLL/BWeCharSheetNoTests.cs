using System;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.WeCharOrder;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// Scan-order sale sheet numbers from 040's BizWeCharOrder in local mode, through 041's MySQL
    /// SheetNoManager, on the MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class BWeCharSheetNoTests : IDisposable
    {
        public BWeCharSheetNoTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            DBHelperMySQL.ExecuteSql("drop table if exists pos_sheetno");
            DBHelperMySQL.ExecuteSql("create table pos_sheetno(softid int, branch_no varchar(6), jh_no varchar(2), oper_date varchar(10), max_flow int)");
        }

        public void Dispose()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists pos_sheetno");
        }

        /// <summary>
        /// Each scan order on a desk without an open sale gets the next number of the day: the
        /// counter is saved on every call, so later orders do not repeat a number.
        /// </summary>
        [Fact]
        public void GetSaleSheetNo_CountsOnEachCall()
        {
            var biz = new BizWeCharOrder();
            string prefix = "000101" + DateTime.Now.ToString("yyMMdd");

            Assert.Equal(prefix + "00001", biz.GetSaleSheetNo(new pos_sheetnoParam { softid = 1, branch_no = "0001", jh_no = "01", oper_date = DateTimeEx.GetNowDate }));
            Assert.Equal(prefix + "00002", biz.GetSaleSheetNo(new pos_sheetnoParam { softid = 1, branch_no = "0001", jh_no = "01", oper_date = DateTimeEx.GetNowDate }));
            Assert.Equal(prefix + "00003", biz.GetSaleSheetNo(new pos_sheetnoParam { softid = 1, branch_no = "0001", jh_no = "01", oper_date = DateTimeEx.GetNowDate }));
        }
    }
}
