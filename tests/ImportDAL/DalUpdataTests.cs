using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Import.DAL;
using MILELOR.Import.Model;
using Xunit;

namespace BackEnd.Tests.ImportDAL
{
    [Collection("PosData")]
    public class DalUpdataTests : PosDataTest
    {
        private const string MasterCols = "softid,sheet_no,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,org_sheet,pos_frm,desk_no";
        private const string DetailCols = "softid,sheet_no,sheet_sort,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,power_id,cost_prc,cost_amt,sale_memo,item_subno,item_name,is_itemcs,item_size,cls_no,color_id,cm_id,color_name,cm_name,is_print";
        private const string PayCols = "softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no";

        public DalUpdataTests()
        {
            foreach (string table in new[] { "pos_master", "pos_master_bak" }) Exec(DbOperate.Up, "create table " + table + "(" + MasterCols + ")");
            foreach (string table in new[] { "pos_detail", "pos_detail_bak" }) Exec(DbOperate.Up, "create table " + table + "(" + DetailCols + ")");
            foreach (string table in new[] { "pos_pay", "pos_pay_bak" }) Exec(DbOperate.Up, "create table " + table + "(" + PayCols + ")");
            foreach (string sheet in new[] { "S1", "S2", "S3" })
            {
                Exec(DbOperate.Up,
                    string.Format("insert into pos_master(softid,sheet_no,pos_memo) values(1,'{0}','new')", sheet),
                    string.Format("insert into pos_detail(softid,sheet_no,sheet_sort,item_id) values(1,'{0}',1,10)", sheet),
                    string.Format("insert into pos_detail(softid,sheet_no,sheet_sort,item_id) values(1,'{0}',2,11)", sheet),
                    string.Format("insert into pos_pay(softid,sheet_no,sheet_sort,pay_amt) values(1,'{0}',1,5)", sheet));
            }
            Exec(DbOperate.Up,
                "insert into pos_master_bak(softid,sheet_no,pos_memo) values(1,'S1','old')",
                "create table pos_log(flow_id int)", "insert into pos_log values(1)", "insert into pos_log values(2)", "insert into pos_log values(3)",
                "create table pos_deal(deal_no varchar(20))", "insert into pos_deal values('D1')", "insert into pos_deal values('D2')",
                "create table pos_dealflow(deal_no varchar(20))", "insert into pos_dealflow values('D1')", "insert into pos_dealflow values('D2')");
        }

        private static string Sheets(string table)
        {
            return Column(Select(DbOperate.Up, "select sheet_no from " + table + " order by sheet_no,rowid"), "sheet_no");
        }

        /// <summary>
        /// Uploaded sheets move from the live tables into the _bak tables, replacing an older copy
        /// there; the list may be quoted the way the callers pass it.
        /// </summary>
        [Fact]
        public void CopyTobak_MovesTheListedSheetsToTheBakTables()
        {
            new DalUpdata().CopyTobak(UpInfo.Sale, 1, "'S1','S2'");

            Assert.Equal("S3", Sheets("pos_master"));
            Assert.Equal("S1,S2", Sheets("pos_master_bak"));
            Assert.Equal("new,new", Column(Select(DbOperate.Up, "select pos_memo from pos_master_bak order by sheet_no"), "pos_memo"));
            Assert.Equal("S3,S3", Sheets("pos_detail"));
            Assert.Equal("S1,S1,S2,S2", Sheets("pos_detail_bak"));
            Assert.Equal("S3", Sheets("pos_pay"));
            Assert.Equal("S1,S2", Sheets("pos_pay_bak"));
        }

        /// <summary>
        /// Nothing moves when the list can't be read, and a failing statement rolls the whole
        /// batch back.
        /// </summary>
        [Theory]
        [InlineData("'S1", false)]
        [InlineData("S1 S2", false)]
        [InlineData("'S1','S2'", true)]
        public void CopyTobak_LeavesEverythingWhenTheBatchCannotComplete(string sheetNo, bool dropPayBak)
        {
            if (dropPayBak) Exec(DbOperate.Up, "drop table pos_pay_bak");

            new DalUpdata().CopyTobak(UpInfo.Sale, 1, sheetNo);

            Assert.Equal("S1,S2,S3", Sheets("pos_master"));
            Assert.Equal("S1", Sheets("pos_master_bak"));
            Assert.Equal("old", Column(Select(DbOperate.Up, "select pos_memo from pos_master_bak"), "pos_memo"));
            Assert.Equal(6, Select(DbOperate.Up, "select * from pos_detail").Rows.Count);
        }

        /// <summary>
        /// Logs are removed by flow id and deals (with their flow) by deal number, with no copy.
        /// </summary>
        [Theory]
        [InlineData(UpInfo.Log, "1, 3", "select flow_id as v from pos_log", "2")]
        [InlineData(UpInfo.Deal, "'D1'", "select deal_no as v from pos_deal", "D2")]
        [InlineData(UpInfo.Deal, "'D1'", "select deal_no as v from pos_dealflow", "D2")]
        public void CopyTobak_DeletesLogsAndDeals(UpInfo upInfo, string keys, string remainingSql, string remaining)
        {
            new DalUpdata().CopyTobak(upInfo, 1, keys);

            Assert.Equal(remaining, Column(Select(DbOperate.Up, remainingSql), "v"));
            Assert.Equal("S1,S2,S3", Sheets("pos_master"));
        }
    }
}
