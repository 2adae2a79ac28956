using MILELOR.Food.Transfer.DAL;
using Xunit;

namespace BackEnd.Tests.FoodTransferDAL
{
    [Collection("MySQL")]
    public class DalCommonTests : FoodTransferDbTest
    {
        public DalCommonTests() : base("t_sync", "t_sync_key", "t_sync_old")
        {
            Exec("create table t_sync(id int, c1 int)", "insert into t_sync values(1, 0)");
        }

        /// <summary>
        /// In an upgrade script the ALTER TABLE and INSERT INTO pieces run alone, and their failure
        /// (a column or row already there) doesn't stop the rest, and one that failed runs again after
        /// the rest (a table the script creates); a failure among the other pieces rolls them all back
        /// and reports false.
        /// </summary>
        [Theory]
        [InlineData("alter table t_sync add c1 int;update t_sync set c1=5", true, "5")]
        [InlineData("insert into t_missing values(1);update t_sync set c1=5;", true, "5")]
        [InlineData("update t_sync set c1=5;delete from t_missing", false, "0")]
        [InlineData("alter table t_sync rename to t_sync_old;create table t_sync(id int, c1 int);insert into t_sync values(1, 5)", true, "5")]
        [InlineData("alter table t_sync add c2 int;update t_sync set c1=5 where c2 is null", true, "5")]
        public void UpDateDBSql_RunsAlterAndInsertAloneAndTheRestInOneTransaction(string script, bool ok, string c1)
        {
            Assert.Equal(ok, DalCommon.UpDateDBSql(script));

            Assert.Equal(c1, Column("select c1 from t_sync"));
        }

        /// <summary>
        /// The sync builds its statements from these: every column with its type, and the columns of
        /// a composite primary key (in any order).
        /// </summary>
        [Fact]
        public void TableColumnsAndPrimaryKeyComeFromTheSchema()
        {
            Exec("create table t_sync_key(softid int, item_no varchar(20), qty decimal(10,2), primary key(softid, item_no))");

            Assert.Equal("item_no:varchar,qty:decimal,softid:int", Pairs(DalCommon.GetDBTabCol("t_sync_key")));
            Assert.Equal("item_no:varchar,softid:int", Pairs(DalCommon.GetPrimaryKey("t_sync_key")));
        }

        private static string Pairs(System.Data.DataTable dt)
        {
            var list = new System.Collections.Generic.List<string>();
            foreach (System.Data.DataRow r in dt.Rows) list.Add(r[0] + ":" + r[1]);
            list.Sort(string.CompareOrdinal);
            return string.Join(",", list);
        }
    }
}
