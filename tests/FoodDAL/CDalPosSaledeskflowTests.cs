using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Table-move log (pos_saledeskflow) through 041's MySQL DalPosSaledeskflow, on the MariaDB
    /// that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class CDalPosSaledeskflowTests : IDisposable
    {
        private readonly string operId = SysParam.operId;

        public CDalPosSaledeskflowTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            DBHelperMySQL.ExecuteSql("drop table if exists pos_saledeskflow");
            DBHelperMySQL.ExecuteSql("create table pos_saledeskflow(softid int, flow_id int, sheet_no varchar(20), oper_date datetime, "
                + "oper_id varchar(4), dr_no varchar(10), newdr_no varchar(4), oper_txt varchar(200), item_id int)");
        }

        public void Dispose()
        {
            SysParam.operId = operId;
            DBHelperMySQL.ExecuteSql("drop table if exists pos_saledeskflow");
        }

        /// <summary>
        /// Insert numbers each company's entries on from its own highest flow_id and logs the
        /// session's operator; the duplicate check finds a logged text with a quote in it only on
        /// its own table; the listing reads back that sheet's entries alone.
        /// </summary>
        [Fact]
        public void Insert_ThenCheckAndList_RoundTrip()
        {
            DBHelperMySQL.ExecuteSql("insert into pos_saledeskflow(softid, flow_id, sheet_no) values(2, 40, 'S1')");
            DBHelperMySQL.ExecuteSql("insert into pos_saledeskflow(softid, flow_id, sheet_no) values(1, 3, 'S0')");
            SysParam.operId = "0007";
            var dal = new DalPosSaledeskflow();

            Assert.True(dal.Insert(new posSaledeskflowParam { softid = 1, sheet_no = "S1", dr_no = "A1", newdr_no = "A2", oper_txt = "转台 O'Neil" }));
            Assert.True(dal.Insert(new posSaledeskflowParam { softid = 1, sheet_no = "S1", dr_no = "A2", newdr_no = "A3", oper_txt = "second" }));

            Assert.True(dal.EstimatePosSaledeskFlow(1, "S1", "A1", "转台 O'Neil"));
            Assert.False(dal.EstimatePosSaledeskFlow(1, "S1", "A2", "转台 O'Neil"));

            int count;
            List<posSaledeskflowParam> rows = dal.GetPageLst(new posSaledeskflowParam { softid = 1, sheet_no = "S1" }, out count);
            Assert.Equal(2, count);
            Assert.Equal(new[] { "4:A1>A2", "5:A2>A3" }, rows.Select(r => r.flow_id + ":" + r.dr_no + ">" + r.newdr_no).OrderBy(s => s));
            Assert.All(rows, r => Assert.Equal("0007", r.oper_id));
        }
    }
}
