using System;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Purchase;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Purchase receipts (pi_master, pi_detail) through 041's MySQL DalPiMaster, on the MariaDB
    /// that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class DDalPurchaseTests : IDisposable
    {
        public DDalPurchaseTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table pi_master(softid int, sheet_no varchar(20), approve_flag varchar(2))");
            DBHelperMySQL.ExecuteSql("create table pi_detail(softid int, sheet_no varchar(20), sheet_sort int)");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists pi_master");
            DBHelperMySQL.ExecuteSql("drop table if exists pi_detail");
        }

        /// <summary>
        /// Deleting an open and an approved receipt removes the open one with its lines; the
        /// approved one keeps its header and its lines, and another company's receipt of the same
        /// number keeps its lines.
        /// </summary>
        [Fact]
        public void Delete_KeepsApprovedLinesAndOtherCompanysLines()
        {
            DBHelperMySQL.ExecuteSql("insert into pi_master values(1, 'PI1', '0'), (1, 'PI2', '1'), (2, 'PI1', '0')");
            DBHelperMySQL.ExecuteSql("insert into pi_detail values(1, 'PI1', 1), (1, 'PI2', 1), (2, 'PI1', 1)");

            new DalPiMaster().Delete(1, "PI1", "PI2");

            Assert.Equal("1:PI2,2:PI1", Convert.ToString(DBHelperMySQL.GetSingle("select group_concat(concat(softid, ':', sheet_no) order by softid, sheet_no) from pi_master")));
            Assert.Equal("1:PI2,2:PI1", Convert.ToString(DBHelperMySQL.GetSingle("select group_concat(concat(softid, ':', sheet_no) order by softid, sheet_no) from pi_detail")));
        }
    }
}
