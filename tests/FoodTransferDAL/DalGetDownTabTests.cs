using MILELOR.Food.Transfer.DAL;
using Xunit;

namespace BackEnd.Tests.FoodTransferDAL
{
    [Collection("MySQL")]
    public class DalGetDownTabTests : FoodTransferDbTest
    {
        public DalGetDownTabTests() : base("cm_trans")
        {
            Exec("create table cm_trans(softid int, branch_no varchar(6), table_id varchar(40), IsBranch int, up_flag int, down_flag int, can_up int, can_down int)",
                "insert into cm_trans values(-1, '0', 'bi_item', 0, 0, 0, 0, 1)",
                "insert into cm_trans values(-1, '0', 'bi_cls', 1, 0, 0, 1, 0)",
                "insert into cm_trans values(5, '0', 'bi_item', 0, 0, 3, 0, 1)");
        }

        /// <summary>
        /// Template tables (softid -1) the company lacks are added to be downloaded again
        /// (down_flag -1) with their own upload/download switches; tables it has stay as they are.
        /// </summary>
        [Fact]
        public void InSerTabCmtrans_AddsOnlyTheMissingTemplateTables()
        {
            new DalGetDownTab().InSerTabCmtrans("5");

            Assert.Equal("bi_cls:-1:1:0,bi_item:3:0:1",
                Column("select concat(table_id,':',down_flag,':',can_up,':',can_down) from cm_trans where softid=5 order by table_id"));
        }
    }
}
