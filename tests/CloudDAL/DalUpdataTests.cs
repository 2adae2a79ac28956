using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// After an upload (035 DalUpdata.CopyTobak) the uploaded rows leave Up.pos, for the uploading shop only.
    /// </summary>
    [Collection("PosData")]
    public class DalUpdataTests : PosDataTest
    {
        /// <summary>
        /// Two shops in one Up.pos with the same sheet number: uploading one shop's exception rows
        /// keeps the other shop's rows for its own upload.
        /// </summary>
        [Fact]
        public void CopyTobak_YCData_KeepsOtherShopsRows()
        {
            Exec(DbOperate.Up,
                "create table pos_ycdata(flow_id integer primary key autoincrement, softid int not null, sheet_no varchar(30) not null)",
                "insert into pos_ycdata(softid,sheet_no) values(1,'S0001')",
                "insert into pos_ycdata(softid,sheet_no) values(2,'S0001')");

            Assert.True(new DalUpdata().CopyTobak(UpInfo.YCData, 1, "'S0001'"));

            Assert.Equal("2", Column(Select(DbOperate.Up, "select softid from pos_ycdata"), "softid"));
        }
    }
}
