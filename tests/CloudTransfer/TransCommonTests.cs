using System.Collections.Generic;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.APIService;
using MILELOR.Cloud.POS.Transfer.DAL;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudTransfer
{
    /// <summary>
    /// Downloaded rows (JSON) become insert statements for the columns the local table has.
    /// </summary>
    [Collection("PosData")]
    public class TransCommonTests : PosDataTest
    {
        public TransCommonTests()
        {
            Exec(DbOperate.Down, "create table bi_item(softid int(11), item_id int(11), item_name varchar(20), sale_prc decimal(10,2))");
        }

        /// <summary>
        /// Rows of another softid are skipped, numbers go in bare, text quoted, empty as null and
        /// columns the table lacks are dropped; bi_item rows are deleted first, and only a real
        /// table (not down_valid) moves its cm_trans down_flag.
        /// </summary>
        [Theory]
        [InlineData("bi_item", true)]
        [InlineData("down_valid", false)]
        public void TOInsertSql_BuildsStatementsForTheLocalColumns(string tabName, bool updatesCmTrans)
        {
            string json = "[{\"softid\":\"7\",\"item_id\":\"12\",\"item_name\":\"O'Brien\",\"sale_prc\":\"3.50\",\"extra\":\"x\"},"
                        + "{\"softid\":\"7\",\"item_id\":\"13\",\"item_name\":\"\",\"sale_prc\":\"1\"},"
                        + "{\"softid\":\"8\",\"item_id\":\"14\",\"item_name\":\"b\",\"sale_prc\":\"2\"}]";

            List<string> delLst;
            List<string> sqls = TransCommon.TOInsertSql(7, tabName, json, 5, out delLst);

            Assert.Equal(new[]
            {
                "delete from  bi_item where softid=7 and item_id=12",
                "delete from  bi_item where softid=7 and item_id=13",
                "delete from  bi_item where softid=7 and item_id=14"
            }, delLst);
            List<string> expected = new List<string>
            {
                "insert into bi_item (softid,item_id,item_name,sale_prc) values (7,12,'O''Brien',3.50)",
                "insert into bi_item (softid,item_id,item_name,sale_prc) values (7,13,null,1)"
            };
            if (updatesCmTrans) expected.Add("update cm_trans set down_flag=5 where softid=7 and table_id='bi_item'");
            Assert.Equal(string.Join("\n", expected), string.Join("\n", sqls));
        }

        /// <summary>
        /// A new branch copies the template rows (softid -1) of cm_trans; it reports success only
        /// when some row was copied.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CreateDefaultDownList_ReportsWhetherTemplateRowsWereCopied(bool hasTemplate)
        {
            Exec(DbOperate.Down, "create table cm_trans(softid varchar(10), branch_no varchar(10), table_id varchar(30), isbranch int, up_flag int, down_flag int, can_up int, can_down int)");
            if (hasTemplate)
                Exec(DbOperate.Down, "insert into cm_trans values('-1','','bi_item',0,0,0,0,1)", "insert into cm_trans values('-1','','bi_cls',0,0,0,0,1)");

            bool ok = new DalGetDownTab().CreateDefaultDownList("7", "0001");

            Assert.Equal(hasTemplate, ok);
            Assert.Equal(hasTemplate ? "bi_cls,bi_item" : "", Column(Select(DbOperate.Down, "select table_id from cm_trans where softid='7' and branch_no='0001' order by table_id"), "table_id"));
        }

        /// <summary>
        /// A row whose item_ver is null goes in with a null item_ver, beside the other rows.
        /// </summary>
        [Fact]
        public void TOInsertSql_NullItemVer()
        {
            Exec(DbOperate.Down, "create table pos_ver(softid int(11), item_name varchar(20), item_ver varchar(10))");

            List<string> delLst;
            List<string> sqls = TransCommon.TOInsertSql(7, "pos_ver", "[{\"softid\":\"7\",\"item_name\":\"a\",\"item_ver\":null}]", 5, out delLst);

            Assert.Equal("insert into pos_ver (softid,item_name,item_ver) values (7,'a',null)\nupdate cm_trans set down_flag=5 where softid=7 and table_id='pos_ver'", string.Join("\n", sqls));
        }

        /// <summary>
        /// A page of the table download goes into the local table: a cloud field the table lacks is
        /// left out even where its name is part of a local column's, and a null first column that
        /// has no type in the map goes in as null.
        /// </summary>
        [Fact]
        public void DownloadedPage_GoesIntoTheLocalColumns()
        {
            Exec(DbOperate.Down, "create table pos_t(memo varchar(20), item_name varchar(20), qty int)");
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "memo", null }, { "name", "x" }, { "item_name", "milk" }, { "qty", "2" } }
            };
            List<string> sqls = new List<string>();

            new TransferService().GetUpmoneySql(rows, "pos_t", "memo,item_name,qty", false, ref sqls);
            Exec(DbOperate.Down, sqls.ToArray());

            Assert.Equal("milk:2", Column(Select(DbOperate.Down, "select item_name||':'||qty v from pos_t where memo is null"), "v"));
        }

        /// <summary>
        /// A database script for the up database runs on Up.pos.
        /// </summary>
        [Fact]
        public void UpdateDB_RunsTheUpScriptOnTheUpDatabase()
        {
            Assert.True(TransCommon.UpdateDB("up", "create table pos_up(a int)"));

            Assert.Equal("1", Column(Select(DbOperate.Up, "select count(1) c from sqlite_master where name='pos_up'"), "c"));
        }
    }
}
