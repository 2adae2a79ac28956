using MILELOR.Food.Model;
using MILELOR.Food.Transfer.DAL;
using Xunit;

namespace BackEnd.Tests.FoodTransferDAL
{
    [Collection("MySQL")]
    public class DalSystemTests : FoodTransferDbTest
    {
        public DalSystemTests() : base("sys_system")
        {
            Exec("create table sys_system(softid int, sys_id varchar(20), sys_name varchar(100), sys_value varchar(254), sys_default varchar(254), is_disp varchar(1), last_date datetime, last_change int)");
        }

        /// <summary>
        /// Saving a setting inserts its row the first time and updates that row afterwards,
        /// marking it changed either way.
        /// </summary>
        [Fact]
        public void Add_InsertsThenUpdatesTheSameSetting()
        {
            var dal = new DalSystem();
            Assert.True(dal.Add(new sys_systemParam { softid = 3, sys_id = "POS_A", sys_name = "a", sys_value = "1", is_disp = "1" }));
            Exec("update sys_system set last_change=0");

            Assert.True(dal.Add(new sys_systemParam { softid = 3, sys_id = "POS_A", sys_name = "a", sys_value = "2", is_disp = "1" }));

            Assert.Equal("2:1", Column("select concat(sys_value,':',last_change) from sys_system"));
        }
    }
}
