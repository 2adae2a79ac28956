using System;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Vpay;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Vpay;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// V-pay trades (pos_t_vpay_sheet) through 041's MySQL DalVpaySheet, on the MariaDB that
    /// .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class EDalVpaySheetTests : IDisposable
    {
        public EDalVpaySheetTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table pos_t_vpay_sheet(softid int, flow_no varchar(30), order_no varchar(50), platorderno varchar(50), "
                + "other1 varchar(255), status_flag varchar(2), pay_amt decimal(12,2), oper_date varchar(30), pay_way varchar(2))");
            DBHelperMySQL.ExecuteSql("insert into pos_t_vpay_sheet(softid, flow_no, order_no, pay_amt) values(1, 'S1', 'O1', 12.5), (1, 'S2', 'O2', 3)");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists pos_t_vpay_sheet");
        }

        /// <summary>
        /// A trade asked for by its order number alone is found.
        /// </summary>
        [Fact]
        public void GetVpaySheet_ByOrderNoOnly_FindsTheTrade()
        {
            PageQueryResult<pos_t_vpay_sheetParam> result = new DalVpaySheet().GetVpaySheet(new pos_t_vpay_sheetParam { softid = 1, order_no = "O2" });

            Assert.True(result.bResult);
            Assert.Equal("S2", Assert.Single(result.LstResult).flow_no);
        }

        /// <summary>
        /// A delete with neither an order number nor a flow number deletes nothing.
        /// </summary>
        [Fact]
        public void DeleteVpaySheet_WithNoKey_KeepsEveryTrade()
        {
            Assert.False(new DalVpaySheet().DeleteVpaySheet(new pos_t_vpay_sheetParam { softid = 1 }));

            Assert.Equal(2, Convert.ToInt32(DBHelperMySQL.GetSingle("select count(1) from pos_t_vpay_sheet")));
        }
    }
}
