using System;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Clearing a table and joining one to another through 041's MySQL DeskRoomStatusManager, on
    /// the MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class DDeskRoomStatusManagerTests : IDisposable
    {
        public DDeskRoomStatusManagerTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Dispose();
            DBHelperMySQL.ExecuteSql("create table bi_deskroom_status(softid int, branch_jg varchar(6), dr_no varchar(20), maindr_no varchar(20), main_flag varchar(1))");
        }

        public void Dispose()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists bi_deskroom_status");
            DBHelperMySQL.ExecuteSql("drop table if exists pos_detail");
        }

        /// <summary>
        /// A table joined to the cleared one whose number ends in A without an underscore is
        /// cleared with it; the table's own "_A" row stays.
        /// </summary>
        [Fact]
        public void Delete_LinkedTableEndingInA_IsRemoved()
        {
            DBHelperMySQL.ExecuteSql("insert into bi_deskroom_status values(1, '0001', 'T1', '', '1'), (1, '0001', 'T2A', 'T1', '1'), (1, '0001', 'T1_A', 'T1', '1')");
            StringBuilder strSql = null;
            MySqlParameter[] parameters = null;

            new DeskRoomStatusManager().Delete(new bi_deskroom_statusParam { softid = 1, branch_jg = "0001", dr_no = "T1" }, ref strSql, ref parameters);
            DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);

            Assert.Equal("T1_A", Utils.ToStringEx(DBHelperMySQL.GetSingle("select group_concat(dr_no) from bi_deskroom_status")));
        }

        /// <summary>
        /// Joining a table (并桌) adds its guests to the target's men and people; women and
        /// children stay as they were.
        /// </summary>
        [Fact]
        public void Update_Find_AddsTheGuestsToMenAndPeopleOnly()
        {
            DBHelperMySQL.ExecuteSql("alter table bi_deskroom_status add (sheet_no varchar(30), desk_status varchar(2), order_amt decimal(16,4), woman_nums int, "
                + "child_nums int, man_nums int, oper_id varchar(4), dr_lock varchar(1), earnest_amt decimal(16,4), people_nums int, sign_time varchar(13))");
            DBHelperMySQL.ExecuteSql("create table pos_detail(softid int, sheet_no varchar(30), real_amt decimal(16,4), add_amt decimal(16,4), sub_qty decimal(16,4), give_flag varchar(1))");
            DBHelperMySQL.ExecuteSql("insert into bi_deskroom_status(softid, branch_jg, dr_no, woman_nums, child_nums, man_nums, people_nums, sign_time) values(1, '0001', 'T1', 0, 0, 2, 2, '1')");

            DBHelperMySQL.ExecuteSqlTran(new DeskRoomStatusManager().Update(new pos_saledesk { softid = 1, sheet_no = "S1", dr_no = "T1", sign_time = "1", man_nums = 3 }, true));

            Assert.Equal("0,0,5,5", Utils.ToStringEx(DBHelperMySQL.GetSingle("select concat_ws(',', woman_nums, child_nums, man_nums, people_nums) from bi_deskroom_status")));
        }
    }
}
