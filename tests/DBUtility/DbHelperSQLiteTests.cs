using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.DBUtility
{
    /// <summary>
    /// DbHelperSQLite opens PosData\Down.pos and PosData\Up.pos under the base directory; each
    /// test starts from fresh files there and removes them afterwards.
    /// </summary>
    [Collection("PosData")]
    public class DbHelperSQLiteTests : IDisposable
    {
        private static readonly string dataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData");

        static DbHelperSQLiteTests()
        {
            // xunit shadow-copies System.Data.SQLite.dll; under Mono its native interop is looked
            // up beside the loaded copy, so the one the build put in the output folder goes there.
            string loadedDir = Path.GetDirectoryName(typeof(SQLiteConnection).Assembly.Location);
            string interop = Path.Combine(loadedDir, "SQLite.Interop.dll");
            string built = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLite.Interop.dll");
            if (!File.Exists(interop) && File.Exists(built)) File.Copy(built, interop);
        }

        public DbHelperSQLiteTests()
        {
            Directory.CreateDirectory(dataDir);
            DeleteFiles();
        }

        public void Dispose()
        {
            DeleteFiles();
        }

        private static void DeleteFiles()
        {
            SQLiteConnection.ClearAllPools();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            foreach (string name in new[] { "Down.pos", "Up.pos" })
            {
                string file = Path.Combine(dataDir, name);
                if (File.Exists(file)) File.Delete(file);
            }
        }

        public class Item
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        private static void CreateItems(DbHelperSQLite db)
        {
            db.ExecuteNonQuery("create table bi_item(id integer primary key, name varchar(20))");
        }

        [Fact]
        public void ParametersRoundTrip_ThroughEveryReadPath()
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                CreateItems(db);
                // The quote would break the statement if the value were put into the text.
                int rows = db.ExecuteNonQuery("insert into bi_item(id,name) values(@id,@name)",
                    new SQLiteParameter("@id", 7), new SQLiteParameter("@name", "it's"));
                Assert.Equal(1, rows);

                DataTable dt = db.ExecuteDataTable("select id,name from bi_item where name=@name", new SQLiteParameter("@name", "it's"));
                Assert.Single(dt.Rows);
                Assert.Equal(7L, dt.Rows[0]["id"]);

                Assert.Equal("it's", db.GetSingle("select name from bi_item where id=@id", new[] { new SQLiteParameter("@id", 7) }));
                Assert.Equal(7L, db.ExecuteScalar("select id from bi_item where name=@name", new SQLiteParameter("@name", "it's")));
                Assert.True(db.Exists("select count(1) from bi_item where id=@id", new SQLiteParameter("@id", 7)));
                Assert.False(db.Exists("select count(1) from bi_item where id=@id", new SQLiteParameter("@id", 8)));
                Assert.Null(db.GetSingle("select name from bi_item where id=8"));
                Assert.Equal(8, db.GetMaxID("id", "bi_item"));

                var list = db.ExecuteReaderList<Item>(CommandType.Text, "select id,name from bi_item");
                Assert.Single(list);
                Assert.Equal(7, list[0].id);
                Assert.Equal("it's", list[0].name);
            }
        }

        [Theory]
        [InlineData(true, 2)]
        [InlineData(false, 0)]
        public void Transaction_CommitKeepsRows_RollbackDropsThem(bool commit, int expected)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Up))
            {
                CreateItems(db);
                db.BeginTransaction();
                db.ExecuteSqlTran("insert into bi_item(id,name) values(@id,@name)", new SQLiteParameter("@id", 1), new SQLiteParameter("@name", "a"));
                db.ExecuteSqlTran("insert into bi_item(id,name) values(2,'b')");
                // A read inside the transaction sees its own uncommitted rows.
                Assert.Equal(2L, db.GetSingle("select count(1) from bi_item"));
                if (commit) db.CommitTransaction(); else db.RollbackTransaction();
            }
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Up))
            {
                Assert.Equal((long)expected, db.GetSingle("select count(1) from bi_item"));
            }
        }

        /// <summary>
        /// A list read takes a NULL column as the property's or the value's default instead of
        /// failing the whole read.
        /// </summary>
        [Fact]
        public void ReaderList_ReadsNullColumnsAsDefaults()
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                db.ExecuteNonQuery("create table pos_t(id int, name varchar(20))");
                db.ExecuteNonQuery("insert into pos_t values(null,'a')");

                IList<Item> items = db.ExecuteList<Item>("select id,name from pos_t");
                Assert.Equal(new[] { "0:a" }, items.Select(x => x.id + ":" + x.name));
                Assert.Equal(new[] { 0 }, db.ExecuteList<int>("select id from pos_t"));
            }
        }

        [Fact]
        public void FailingStatement_Throws_AndRollbackUndoesEarlierWork()
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                CreateItems(db);
                Assert.Throws<SQLiteException>(() => db.ExecuteDataTable("select * from no_such_table"));
                // The failed call closed its connection; the helper can still be used.
                Assert.Equal(1, db.ExecuteNonQuery("insert into bi_item(id,name) values(1,'a')"));

                db.BeginTransaction();
                db.ExecuteSqlTran("insert into bi_item(id,name) values(2,'b')");
                Assert.Throws<SQLiteException>(() => db.ExecuteSqlTran("insert into bi_item(id,name) values(1,'dup')"));
                db.RollbackTransaction();

                Assert.Equal(1L, db.GetSingle("select count(1) from bi_item"));
            }
        }

        [Theory]
        [InlineData(DbOperate.Down, "Down.pos")]
        [InlineData(DbOperate.Query, "Down.pos")]
        [InlineData(DbOperate.download, "Down.pos")]
        [InlineData(DbOperate.Up, "Up.pos")]
        [InlineData(DbOperate.Edit, "Up.pos")]
        [InlineData(DbOperate.upload, "Up.pos")]
        public void DbOperate_OpensItsDatabaseFile(DbOperate type, string file)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(type))
            {
                db.ExecuteNonQuery("create table marker(id integer)");
            }
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(dataDir, file)))
            {
                conn.Open();
                using (SQLiteCommand cmd = new SQLiteCommand("select count(1) from sqlite_master where name='marker'", conn))
                {
                    Assert.Equal(1L, cmd.ExecuteScalar());
                }
            }
        }
    }
}
