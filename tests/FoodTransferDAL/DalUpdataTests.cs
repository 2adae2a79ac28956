using MILELOR.Food.Model;
using MILELOR.Food.Transfer.DAL;
using Xunit;

namespace BackEnd.Tests.FoodTransferDAL
{
    [Collection("MySQL")]
    public class DalUpdataTests : FoodTransferDbTest
    {
        private const string LogCols = "softid int, up_id int, flow_id int, oper_date datetime, jh_no varchar(4), other_flag varchar(1), oper_id varchar(20), power_id varchar(20), oper_type varchar(20), sheet_no varchar(30), item_id int, oper_txt varchar(200)";

        public DalUpdataTests() : base("pos_log", "pos_log_bak")
        {
            Exec("create table pos_log(" + LogCols + ")", "create table pos_log_bak(" + LogCols + ")",
                "insert into pos_log(softid,up_id,flow_id,oper_date) values(1, 1, 11, now())",
                "insert into pos_log(softid,up_id,flow_id,oper_date) values(1, 2, 12, now())",
                "insert into pos_log(softid,up_id,flow_id,oper_date) values(1, 3, 13, now() - interval 40 day)",
                "insert into pos_log_bak(softid,up_id,flow_id) values(1, 120, 1)");
        }

        /// <summary>
        /// Uploaded logs move to the backup numbered after the ones already there; logs older than
        /// 31 days are dropped without a copy.
        /// </summary>
        [Fact]
        public void CopyTobak_MovesLogsAfterTheLastBackupIdAndPurgesOldOnes()
        {
            new DalUpdata().CopyTobak(UpInfo.log, 1, "11,13");

            Assert.Equal("12", Column("select flow_id from pos_log"));
            Assert.Equal("1:120,11:121", Column("select concat(flow_id,':',up_id) from pos_log_bak order by up_id"));
        }

        /// <summary>
        /// A move that fails (here an empty key list) reaches the upload, which would otherwise take
        /// the batch for moved and send the same rows again for good.
        /// </summary>
        [Fact]
        public void CopyTobak_PassesAFailedMoveOn()
        {
            Assert.ThrowsAny<System.Exception>(() => new DalUpdata().CopyTobak(UpInfo.log, 1, ""));
        }
    }
}
