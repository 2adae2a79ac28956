using System;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodDAL
{
    /// <summary>
    /// Bill amounts and returns through 041's MySQL MasterManager, DetailManager and
    /// DetailcsManager, on the MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class DPosSaleManagerTests : IDisposable
    {
        public DPosSaleManagerTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Dispose();
            DBHelperMySQL.ExecuteSql("create table pos_master(softid int, sheet_no varchar(20), org_amt decimal(16,4), real_amt decimal(16,4))");
            DBHelperMySQL.ExecuteSql("create table pos_detail(softid int, sheet_no varchar(20), sheet_sort int, ret_qty decimal(16,4))");
            DBHelperMySQL.ExecuteSql("create table pos_detailcs(softid int, sheet_no varchar(20), sheet_sort int, child_id int, child_sort int)");
        }

        public void Dispose()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists pos_master");
            DBHelperMySQL.ExecuteSql("drop table if exists pos_detail");
            DBHelperMySQL.ExecuteSql("drop table if exists pos_detailcs");
        }

        private static bool Run(CommandInfo cmd)
        {
            return DBHelperMySQL.NewExecuteSqlTran(new List<CommandInfo> { cmd });
        }

        /// <summary>
        /// A desk charge sum that is null adds nothing, and the other amount is still added.
        /// </summary>
        [Fact]
        public void UpdateAmt_NullAmount_AddsZero()
        {
            DBHelperMySQL.ExecuteSql("insert into pos_master values(1, 'S1', 10, 8)");

            Assert.True(Run(new MasterManager().UpdateAmt(1, "S1", null, 5m)));

            Assert.Equal(10m, Utils.ToDecimal(DBHelperMySQL.GetSingle("select org_amt from pos_master where sheet_no='S1'")));
            Assert.Equal(13m, Utils.ToDecimal(DBHelperMySQL.GetSingle("select real_amt from pos_master where sheet_no='S1'")));
        }

        /// <summary>
        /// A return against a fresh line, whose ret_qty is still NULL, records the returned
        /// quantity on it.
        /// </summary>
        [Fact]
        public void Back_FreshLine_RecordsReturnedQty()
        {
            DBHelperMySQL.ExecuteSql("insert into pos_detail values(1, 'S1', 1, null)");

            Assert.True(Run(new DetailManager().Back(1, "S1", -2m, 1m)));

            Assert.Equal(2m, Utils.ToDecimal(DBHelperMySQL.GetSingle("select ret_qty from pos_detail where sheet_no='S1' and sheet_sort=1")));
        }

        /// <summary>
        /// Deleting one component of a line that holds the same child item twice removes that
        /// component alone.
        /// </summary>
        [Fact]
        public void Delete_SameChildTwice_RemovesThatComponentOnly()
        {
            DBHelperMySQL.ExecuteSql("insert into pos_detailcs values(1, 'S1', 1, 7, 101), (1, 'S1', 1, 7, 102)");

            Assert.True(Run(new DetailcsManager().Delete(new pos_detailcs { softid = 1, sheet_no = "S1", sheet_sort = 1, child_id = 7, child_sort = 102 })));

            Assert.Equal("101", Utils.ToStringEx(DBHelperMySQL.GetSingle("select group_concat(child_sort) from pos_detailcs")));
        }
    }
}
