using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.DBUtility
{
    /// <summary>
    /// DBHelperMySQL against the MariaDB that .ci/run starts (database bwtest, user bwtest on 127.0.0.1).
    /// </summary>
    [Collection("MySQL")]
    public class DBHelperMySQLTests : IDisposable
    {
        public DBHelperMySQLTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            DBHelperMySQL.ExecuteSql("drop table if exists t_helper");
            DBHelperMySQL.ExecuteSql("create table t_helper(id int primary key, name varchar(40))");
        }

        public void Dispose()
        {
            DBHelperMySQL.ExecuteSql("drop table if exists t_helper");
        }

        private static CommandInfo Insert(int id, string name)
        {
            return new CommandInfo(new[] { new MySqlParameter("@id", id), new MySqlParameter("@name", name) },
                "insert into t_helper(id, name) values(@id, @name)");
        }

        [Fact]
        public void Parameters_carry_quotes_through_write_and_read()
        {
            DBHelperMySQL.ExecuteSql("insert into t_helper(id, name) values(@id, @name)",
                new[] { new MySqlParameter("@id", 1), new MySqlParameter("@name", "O'Brien 老王") });

            DataTable dt = DBHelperMySQL.QueryTable("select name from t_helper where id=@id", new[] { new MySqlParameter("@id", 1) });
            Assert.Equal("O'Brien 老王", dt.Rows[0]["name"]);
            Assert.True(DBHelperMySQL.Exists("select count(1) from t_helper where name=@n", new MySqlParameter("@n", "O'Brien 老王")));
        }

        [Fact]
        public void Transaction_commits_all_or_rolls_back_all()
        {
            Assert.Equal(2, DBHelperMySQL.ExecuteSqlTran(new List<CommandInfo> { Insert(1, "a"), Insert(2, "b") }));

            // the duplicate key fails the third statement: the new row 3 must not stay
            Assert.ThrowsAny<Exception>(() => DBHelperMySQL.ExecuteSqlTran(new List<CommandInfo> { Insert(3, "c"), Insert(1, "dup") }));
            Assert.Equal(2, DBHelperMySQL.GetCount("t_helper", ""));
        }

        [Fact]
        public void Paging_counts_pages_and_returns_the_asked_page()
        {
            var cmds = new List<CommandInfo>();
            for (int i = 1; i <= 7; i++) cmds.Add(Insert(i, "n" + i));
            DBHelperMySQL.ExecuteSqlTran(cmds);

            DataTable dt = DBHelperMySQL.GetDTPage(3, 3, "id", "t_helper", "id > 0", "id", out int total, out int pages, out bool ok, out string msg, out string sql);
            Assert.True(ok);
            Assert.Equal(7, total);
            Assert.Equal(3, pages);
            Assert.Single(dt.Rows);
            Assert.Equal(7, Convert.ToInt32(dt.Rows[0]["id"]));
        }
    }
}
