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
    /// Clearing a table through 041's MySQL DeskRoomStatusManager, on the MariaDB that .ci/run
    /// starts (database bwtest).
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
    }
}
