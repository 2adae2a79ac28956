using System;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ItemInfo;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Pay ways (bi_payinfo) through 041's MySQL DalPayInfo, on the MariaDB that .ci/run starts
    /// (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class DDalPayInfoTests : IDisposable
    {
        public DDalPayInfoTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            DBHelperMySQL.ExecuteSql("drop table if exists bi_payinfo");
            DBHelperMySQL.ExecuteSql("create table bi_payinfo(softid int, pay_way varchar(20), pay_name varchar(100), pay_type varchar(20), "
                + "coin_no varchar(20), coin_name varchar(100), coin_rate decimal(16,4), maxpay_amt decimal(16,4), minpay_amt decimal(16,4), "
                + "maxchg_amt decimal(16,4), minchg_amt decimal(16,4), pay_status varchar(2), pay_flag varchar(2), last_date datetime, last_change int)");
        }

        public void Dispose()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists bi_payinfo");
        }

        /// <summary>
        /// A pay way added through Add is listed by GetPageLst.
        /// </summary>
        [Fact]
        public void Add_ThenList_ShowsTheNewPayWay()
        {
            var dal = new DalPayInfo();

            Assert.True(dal.Add(new bi_payinfoParam { softid = 1, pay_way = "105", pay_name = "礼券", pay_type = "01", coin_rate = 1, pay_flag = "1" }));

            int count;
            var rows = dal.GetPageLst(new bi_payinfoParam { softid = 1, iPageIndex = 1, iPageSize = 10 }, out count);
            Assert.Equal(new[] { "105:礼券" }, (rows ?? new System.Collections.Generic.List<bi_payinfoParam>()).Select(r => r.pay_way + ":" + r.pay_name));
        }
    }
}
