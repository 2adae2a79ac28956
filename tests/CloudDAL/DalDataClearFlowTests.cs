using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    [Collection("PosData")]
    public class DalDataClearFlowTests : PosDataTest
    {
        public DalDataClearFlowTests()
        {
            Exec(DbOperate.Down,
                "create table sys_system(softid int, sys_id varchar(20), sys_name varchar(40), sys_value varchar(100))",
                "insert into sys_system values(1,'1007','clear ver','3')",
                "insert into sys_system values(2,'1007','clear ver','3')");
        }

        private static List<data_clear_flow> Flows()
        {
            return new List<data_clear_flow>
            {
                new data_clear_flow { softid = 1, clear_ver = 5, clear_type = "0", last_date = "2026-12-01" },
                new data_clear_flow { softid = 1, clear_ver = 4, clear_type = "1", last_date = "2026-11-01" },
            };
        }

        /// <summary>
        /// The flows are saved and the shop's clear version becomes the highest of them, which
        /// the next request sends to the server.
        /// </summary>
        [Fact]
        public void Insert_SavesFlowsAndRaisesClearVersion()
        {
            Exec(DbOperate.Down, "create table data_clear_flow(softid int, clear_ver int, clear_type varchar(2), last_date varchar(20))");

            new DalDataClearFlow().Insert(Flows());

            DataTable dt = Select(DbOperate.Down, "select clear_ver||':'||clear_type||':'||last_date from data_clear_flow order by clear_ver");
            Assert.Equal("4:1:2026-11-01,5:0:2026-12-01", string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r[0].ToString())));
            Assert.Equal("5", new DalSystem().GetValue("1", "1007"));
            Assert.Equal("3", new DalSystem().GetValue("2", "1007"));
        }

        /// <summary>
        /// When a flow can't be saved nothing is kept and the clear version stays, so the flows
        /// are asked for again.
        /// </summary>
        [Fact]
        public void Insert_Failure_KeepsClearVersion()
        {
            Exec(DbOperate.Down, "create table data_clear_flow(softid int, clear_ver int unique, clear_type varchar(2), last_date varchar(20))",
                "insert into data_clear_flow values(1,4,'1','2026-11-01')");

            new DalDataClearFlow().Insert(Flows());

            Assert.Equal("1", Select(DbOperate.Down, "select count(*) from data_clear_flow").Rows[0][0].ToString());
            Assert.Equal("3", new DalSystem().GetValue("1", "1007"));
        }
    }
}
