using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Food.Transfer.BLL;
using BackEnd.Tests.FoodTransferDAL;
using Xunit;

namespace BackEnd.Tests.FoodTransferBLL
{
    /// <summary>
    /// TOInsertSql turns downloaded rows into the statements that refresh the local tables; the
    /// column types and keys come from the local schema (MariaDB, database bwtest).
    /// </summary>
    public class TransCommonInsertSqlTests : FoodTransferDbTest
    {
        public TransCommonInsertSqlTests() : base("t_sync_bll", "spec_vipzk_master", "cm_trans", "bi_cbinfo")
        {
            Exec("create table t_sync_bll(softid int, item_no varchar(20), qty decimal(10,2), price int, memo varchar(50), primary key(softid, item_no))",
                 "create table spec_vipzk_master(softid int, vip_type varchar(10), zk decimal(5,2), primary key(softid, vip_type))",
                 "create table cm_trans(softid int, table_id varchar(40), down_flag int)",
                 "create table bi_cbinfo(softid int, cb_no varchar(10), cb_type varchar(10), cb_name varchar(20), primary key(softid, cb_no))");
        }

        [Theory]
        // Other softids are skipped, a key delete goes before each insert, numbers go in unquoted,
        // quotes are doubled, an empty int and a column the table lacks are left out.
        [InlineData("t_sync_bll",
            "[{\"softid\":\"8\",\"item_no\":\"Z\",\"qty\":\"1\"},{\"softid\":\"7\",\"item_no\":\"A'1\",\"qty\":\"2.50\",\"price\":\"\",\"memo\":\"x\",\"extra\":\"y\"}]",
            "delete from t_sync_bll where softid = 7 and item_no = 'A''1' |" +
            "insert into t_sync_bll (softid,item_no,qty,memo) values (7,'A''1',2.50,'x')|" +
            "update cm_trans set down_flag=12 where softid=7 and table_id='t_sync_bll'")]
        // The vip discount table is cleared whole once, then every row is inserted.
        [InlineData("spec_vipzk_master",
            "[{\"softid\":\"7\",\"vip_type\":\"A\",\"zk\":\"0.9\"},{\"softid\":\"7\",\"vip_type\":\"B\",\"zk\":\"0.8\"}]",
            "delete from spec_vipzk_master |" +
            "insert into spec_vipzk_master (softid,vip_type,zk) values (7,'A',0.9)|" +
            "insert into spec_vipzk_master (softid,vip_type,zk) values (7,'B',0.8)|" +
            "update cm_trans set down_flag=12 where softid=7 and table_id='spec_vipzk_master'")]
        // A value that is no number in a numeric column stops the batch: nothing is sent, not even
        // the cm_trans mark, so the table is downloaded again.
        [InlineData("t_sync_bll",
            "[{\"softid\":\"7\",\"item_no\":\"B\",\"qty\":\"1\"},{\"softid\":\"7\",\"item_no\":\"C\",\"qty\":\"1;drop\"}]",
            "")]
        public void TOInsertSql_builds_the_refresh_statements_from_the_local_schema(string table, string json, string expected)
        {
            List<string> sqls = TransCommon.TOInsertSql(7, table, json, 12);

            Assert.Equal(expected, string.Join("|", sqls));
        }

        [Fact]
        public void Applying_a_download_twice_keeps_one_row_with_the_latest_values_and_marks_the_table()
        {
            Exec("insert into cm_trans values (7, 't_sync_bll', 0)");

            foreach (string qty in new[] { "1", "3.25" })
                foreach (string sql in TransCommon.TOInsertSql(7, "t_sync_bll", "[{\"softid\":\"7\",\"item_no\":\"A\",\"qty\":\"" + qty + "\"}]", 5))
                    DBHelperMySQL.ExecuteSql(sql);

            Assert.Equal("3.25", Column("select qty from t_sync_bll where softid=7"));
            Assert.Equal("5", Column("select down_flag from cm_trans where table_id='t_sync_bll'"));
        }

        [Fact]
        public void A_terminal_row_without_a_type_does_not_take_the_type_of_the_row_before()
        {
            Exec("insert into bi_cbinfo values (7, 'B', 'OLD', 'OLDNAME')");

            foreach (string sql in TransCommon.TOInsertSql(7, "bi_cbinfo", "[{\"softid\":\"7\",\"cb_no\":\"A\",\"cb_type\":\"T1\",\"cb_name\":\"N1\"},{\"softid\":\"7\",\"cb_no\":\"B\"}]", 5))
                DBHelperMySQL.ExecuteSql(sql);

            Assert.Equal("T1,", Column("select cb_type from bi_cbinfo where softid=7 order by cb_no"));
        }
    }
}
