using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// Before a login downloads, BizDownData.DwTabcompare gives the terminal each download table
    /// of the standard list (cm_trans softid -1) that it lacks, so the next download fetches it
    /// from the start (down_flag -1); a terminal that has them all is left as it is.
    /// </summary>
    [Collection("PosData")]
    public class DownDataTests : PosDataTest
    {
        [Theory]
        [InlineData("bi_item", true, "bi_cls:-1,bi_item:4")]
        [InlineData("bi_item,bi_cls", false, "bi_cls:4,bi_item:4")]
        public void DwTabcompare_AddsTheStandardTablesTheTerminalLacks(string has, bool added, string expected)
        {
            Exec(DbOperate.Down,
                "create table cm_trans(softid varchar(10), branch_no varchar(10), table_id varchar(30), IsBranch int, up_flag int, down_flag int, can_up int, can_down int)",
                "insert into cm_trans values('-1','','bi_item',0,0,0,0,1)",
                "insert into cm_trans values('-1','','bi_cls',0,0,0,0,1)");
            foreach (string table in has.Split(','))
                Exec(DbOperate.Down, "insert into cm_trans values('7','0001','" + table + "',0,0,4,0,1)");

            bool ok = new BizDownData().DwTabcompare("7", "0001");

            Assert.Equal(added, ok);
            var dt = Select(DbOperate.Down, "select table_id || ':' || down_flag as t from cm_trans where softid='7' order by table_id");
            Assert.Equal(expected, Column(dt, "t"));
        }
    }
}
