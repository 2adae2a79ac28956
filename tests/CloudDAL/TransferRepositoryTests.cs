using System.Collections.Generic;
using MILELOR.Cloud.Repository.Transfer;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    [Collection("PosData")]
    public class TransferRepositoryTests : PosDataTest
    {
        [Fact]
        public void TableColumsType_MapsColumnTypesAndKeys()
        {
            Exec(DbOperate.Down, "create table pos_t(softid int, sheet_no varchar(20), qty numeric(16,4), flow_id integer, oper_date datetime, sale_date date, memo text, primary key(softid, sheet_no))");
            List<string> keys = new List<string> { "old" };

            Dictionary<string, int> types = new TransferRepository().TableColumsType("pos_t", ref keys);

            Assert.Equal(new Dictionary<string, int> { { "softid", 2 }, { "qty", 3 }, { "flow_id", 2 }, { "oper_date", 13 }, { "sale_date", 13 } }, types);
            Assert.Equal(new[] { "old", "softid", "sheet_no" }, keys);
        }

        /// <summary>
        /// A shift and its flow rows go together, for every deal number in the list.
        /// </summary>
        [Fact]
        public void DeleteDeal_RemovesTheDealsAndTheirFlows()
        {
            Exec(DbOperate.Down,
                "create table pos_deal(deal_no varchar(20))",
                "create table pos_dealflow(deal_no varchar(20), flow_id int)",
                "insert into pos_deal values('D1')", "insert into pos_deal values('D2')", "insert into pos_deal values('D3')",
                "insert into pos_dealflow values('D1',1)", "insert into pos_dealflow values('D1',2)", "insert into pos_dealflow values('D3',3)");

            new TransferRepository().DeleteDeal(new List<string> { "D1", "D2" });

            Assert.Equal("D3", Column(Select(DbOperate.Down, "select deal_no from pos_deal"), "deal_no"));
            Assert.Equal("D3", Column(Select(DbOperate.Down, "select deal_no from pos_dealflow"), "deal_no"));
        }
    }
}
