using System;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    [Collection("PosData")]
    public class DalSysExeplanTests : PosDataTest
    {
        public DalSysExeplanTests()
        {
            Exec(DbOperate.Down,
                "create table sys_exeplan(softid int, oper_id varchar(4), start_date datetime, end_date datetime, start_time varchar(8), end_time varchar(8), status varchar(2), last_date datetime, last_change int)",
                "insert into sys_exeplan values(1,'1001','2026-01-02','2026-03-04','08:00','18:30','01',null,0)",
                "insert into sys_exeplan values(1,'1002','2026-01-02',null,'08:00','18:30','01',null,0)",
                "insert into sys_exeplan values(1,'1003','2026-01-02','2026-03-04','08:00','18:30','02',null,0)",
                "insert into sys_exeplan values(2,'1001','2025-01-01','2025-02-01','09:00','10:00','01',null,0)");
        }

        /// <summary>
        /// The row of the operator's plan in force becomes the model; a missing date keeps the
        /// model's default.
        /// </summary>
        [Fact]
        public void GetModel_MapsThePlanRow()
        {
            sys_exeplan m = new DalSysExeplan().GetModel(1, "1001");

            Assert.Equal(1, m.softid);
            Assert.Equal("1001", m.oper_id);
            Assert.Equal(new DateTime(2026, 1, 2), m.start_date);
            Assert.Equal(new DateTime(2026, 3, 4), m.end_date);
            Assert.Equal("08:00", m.start_time);
            Assert.Equal("18:30", m.end_time);
            Assert.Equal("01", m.status);

            Assert.Equal(default(DateTime), new DalSysExeplan().GetModel(1, "1002").end_date);
        }

        /// <summary>
        /// Only a plan with status '01' of this shop counts.
        /// </summary>
        [Theory]
        [InlineData(1, "1003")]
        [InlineData(1, "9999")]
        [InlineData(3, "1001")]
        public void GetModel_NoPlanInForce_IsNull(int softid, string operId)
        {
            Assert.Null(new DalSysExeplan().GetModel(softid, operId));
        }
    }
}
