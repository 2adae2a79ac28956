using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// The shared Dapper repository over the PosData files.
    /// </summary>
    [Collection("PosData")]
    public class BaseRepositoryTests : PosDataTest
    {
        public class Item
        {
            public int id { get; set; }
            public string name { get; set; }
        }

        public BaseRepositoryTests()
        {
            Exec(DbOperate.Down,
                "create table bi_item(id integer primary key, name varchar(20))",
                "insert into bi_item values(1,'a')",
                "insert into bi_item values(2,'b')");
        }

        [Fact]
        public void QueryList_BindsParametersAndMapsColumns()
        {
            List<Item> items = new BaseRepository().QueryList<Item>("select id,name from bi_item where name=@name or id=@id order by id", new { name = "it's", id = 2 }, DbOperate.Down);

            Assert.Single(items);
            Assert.Equal(2, items[0].id);
            Assert.Equal("b", items[0].name);
        }

        /// <summary>
        /// A batch counts each statement; one that changes no row, or fails, undoes the whole batch.
        /// </summary>
        [Theory]
        [InlineData("update bi_item set name='z' where id=9")]
        [InlineData("insert into bi_item values(1,'dup')")]
        public void TransExecuteCount_UndoesTheBatchWhenAStatementFails(string bad)
        {
            BaseRepository repo = new BaseRepository();
            Assert.Equal(2, repo.TransExecuteCount(new List<string> { "update bi_item set name='x' where id=1", "insert into bi_item values(3,'c')" }, DbOperate.Down));

            Assert.ThrowsAny<Exception>(() => repo.TransExecuteCount(new List<DapperParam>
            {
                new DapperParam { SQlModel = "update bi_item set name=@name where id=@id", Param = new { name = "y", id = 2 } },
                new DapperParam { SQlModel = bad }
            }, DbOperate.Down));

            DataTable dt = Select(DbOperate.Down, "select id,name from bi_item order by id");
            Assert.Equal(3, dt.Rows.Count);
            Assert.Equal("x", dt.Rows[0]["name"]);
            Assert.Equal("b", dt.Rows[1]["name"]);
        }
    }
}
