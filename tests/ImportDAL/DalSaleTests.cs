using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Import.DAL;
using MILELOR.Import.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.ImportDAL
{
    [Collection("PosData")]
    public class DalSaleTests : PosDataTest
    {
        public DalSaleTests()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "000101";
            SysPara.Jh = "01";
            Exec(DbOperate.Up,
                "create table pos_master(softid,sheet_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,pos_frm,sect_no,desk_no,org_sheet)",
                "create table pos_pay(softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)",
                "create table pos_t_sheetno(softid int,branch_no,jh_no,oper_date,flow_id int,memo)");
        }

        private static void CreateDetailTable()
        {
            Exec(DbOperate.Up, "create table pos_detail(softid,sheet_no,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,sheet_sort,power_id,"
                + "cost_prc,cost_amt,sale_memo,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,item_name,item_subno,pack_no,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print)");
        }

        private static void Add(string sheetType)
        {
            string sheetNo = "012024010500042";
            pos_master master = new pos_master { softid = "1", sheet_no = sheetNo, sheet_type = sheetType, branch_no = "000101", oper_date = "2024-01-05 10:00:00", real_amt = 12.5m, pos_frm = " " };
            List<pos_detail> details = new List<pos_detail>
            {
                new pos_detail { softid = "1", sheet_no = sheetNo, sheet_sort = 1, item_id = 7, sub_qty = 2, real_amt = 10m, oper_date = "2024-01-05 10:00:00", item_name = "it's" },
                new pos_detail { softid = "1", sheet_no = sheetNo, sheet_sort = 2, item_id = 8, sub_qty = 1, real_amt = 2.5m, oper_date = "2024-01-05 10:00:00" }
            };
            List<pos_pay> pays = new List<pos_pay> { new pos_pay { softid = "1", sheet_no = sheetNo, sheet_sort = 1, pay_amt = 12.5m, oper_date = "2024-01-05 10:00:00" } };
            new DalSale().Add(master, details, pays, new List<pos_detailtaste>());
        }

        /// <summary>
        /// A sale is stored with its lines and payments (a blank source becomes "PC"); every sheet
        /// type but 21 and 41 records its flow number (the last five digits) for today.
        /// </summary>
        [Theory]
        [InlineData("11", "42")]
        [InlineData("21", "")]
        [InlineData("41", "")]
        public void Add_StoresTheSaleAndRecordsItsFlowNumber(string sheetType, string flowId)
        {
            CreateDetailTable();

            Add(sheetType);

            DataTable master = Select(DbOperate.Up, "select pos_frm,real_amt from pos_master");
            Assert.Equal("PC", Column(master, "pos_frm"));
            Assert.Equal(12.5m, Convert.ToDecimal(master.Rows[0]["real_amt"]));
            Assert.Equal("it's,", Column(Select(DbOperate.Up, "select item_name from pos_detail order by sheet_sort"), "item_name"));
            Assert.Single(Select(DbOperate.Up, "select * from pos_pay").Rows);
            DataTable sheet = Select(DbOperate.Up, "select * from pos_t_sheetno where softid=1 and branch_no='000101' and jh_no='01' and oper_date='" + DateTimeEx.GetNowDate + "'");
            Assert.Equal(flowId, Column(sheet, "flow_id"));
        }

        [Fact]
        public void Add_RollsTheSaleBackWhenALineFails()
        {
            Assert.ThrowsAny<Exception>(() => Add("11"));

            Assert.Empty(Select(DbOperate.Up, "select * from pos_master").Rows);
            Assert.Empty(Select(DbOperate.Up, "select * from pos_t_sheetno").Rows);
        }

        /// <summary>
        /// Counting rows: "down" counts in the download file, "up" in the upload file, with an
        /// optional condition; any other name is refused.
        /// </summary>
        [Theory]
        [InlineData("down", "", 3)]
        [InlineData("down", "n>1", 2)]
        [InlineData("up", "", 1)]
        public void GetCountRows_CountsInTheNamedDatabase(string dbType, string where, int expected)
        {
            Exec(DbOperate.Down, "create table t(n int)", "insert into t values(1)", "insert into t values(2)", "insert into t values(3)");
            Exec(DbOperate.Up, "create table t(n int)", "insert into t values(1)");

            Assert.Equal(expected, DalCommon.GetCountRows(dbType, "t", where));
            Assert.ThrowsAny<Exception>(() => DalCommon.GetCountRows("Down", "t"));
        }
    }
}
