using System;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Srv.BLL;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// Set-menu detail rows from 040's BizItemcsDetail in local mode, dispatched by SrvCommand, on the
    /// MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class BItemcsDetailTests : IDisposable
    {
        public BItemcsDetailTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table bi_itemcs(softid int, item_id int, child_id int, add_prc decimal(12,2), sort_id int, cs_qty decimal(12,2), last_date datetime, last_change int)");
            DBHelperMySQL.ExecuteSql("create table bi_itemcs_detail(softid int, item_id int, child_id int, chg_id int, add_amt decimal(12,2), sort_id int, cs_qty decimal(12,2), last_date datetime, last_change int)");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists bi_itemcs");
            DBHelperMySQL.ExecuteSql("drop table if exists bi_itemcs_detail");
        }

        [Theory]
        [InlineData(BizType.获取组合详细)]
        [InlineData(BizType.加载组合和变价)]
        public void Query_WithRows_ReportsSuccess(BizType bizType)
        {
            DBHelperMySQL.ExecuteSql("insert into bi_itemcs_detail values(1, 5, 6, 7, 2, 1, 1, now(), 0)");
            var param = new bi_itemcs_detailParam { softid = 1, item_id = 5, child_id = 6, chg_id = 7, iPageSize = -1, bizType = bizType };

            string json = new SrvCommand().GetInstance(pubQueryModel.upBrandPrice).Run(JsonHelp.ToString(param));
            PageQueryResult<bi_itemcs_detailParam> result = JsonHelp.ToObject<PageQueryResult<bi_itemcs_detailParam>>(json);

            Assert.Equal(1, result.LstResult.Count);
            Assert.True(result.bResult);
        }
    }
}
