using System;
using System.Data;
using System.Linq;
using MILELOR.DBUtility;

namespace BackEnd.Tests.FoodTransferDAL
{
    /// <summary>
    /// Base for the store sync DAL tests: DBHelperMySQL on the MariaDB that .ci/run starts
    /// (database bwtest), with the tables a test creates dropped before and after it.
    /// </summary>
    public abstract class FoodTransferDbTest : IDisposable
    {
        private readonly string[] tables;

        protected FoodTransferDbTest(params string[] tables)
        {
            this.tables = tables;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
        }

        public void Dispose()
        {
            Drop();
        }

        private void Drop()
        {
            foreach (string table in tables) DBHelperMySQL.ExecuteSql("drop table if exists " + table);
        }

        protected static void Exec(params string[] sqls)
        {
            foreach (string sql in sqls) DBHelperMySQL.ExecuteSql(sql);
        }

        /// <summary>
        /// The first column of every row, joined with commas.
        /// </summary>
        protected static string Column(string sql)
        {
            DataTable dt = DBHelperMySQL.QueryTable(sql);
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])));
        }
    }
}
