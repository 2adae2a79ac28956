using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The sale save the pay screens end with (BizSale.Add): the sheet, its lines and payments go
    /// into the local sale tables, and a save that fails locally is reported as failed.
    /// </summary>
    [Collection("PosData")]
    public class SaleSaveTests : PosDataTest
    {
        public SaleSaveTests()
        {
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.Key = "KEY12345678";
            SysPara.Trade = PosTrade.Business;
            SysPara.Net = false;
            SysPara.VipNet = false;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Add_SavesTheSaleLocally(bool withSaleTables)
        {
            Exec(DbOperate.Down, "create table pos_t_sheetno(softid int, branch_no varchar(15), jh_no varchar(4), oper_date varchar(10), flow_id int)");
            if (withSaleTables)
            {
                Exec(DbOperate.Bus,
                    "create table pos_master(softid,sheet_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,appr_flag,pos_memo,sheet_type,branch_no,oper_date,oper_txt,deal_no,oper_id,jh_no,vip_no,pos_frm,sect_no,desk_no,org_sheet,dalnenia_mobile)",
                    "create table pos_detail(softid,sheet_no,sub_qty,org_prc,real_prc,org_amt,real_amt,spec_type,spec_sheet,vip_integral,sale_man,ml_amt,sheet_sort,power_id,cost_prc,cost_amt,sale_memo,oper_date,item_id,input_bar,sell_way,unit_type,unit_no,unit_pack,item_name,item_subno,pack_no,item_size,is_itemcs,cls_no,color_id,cm_id,color_name,cm_name,is_print,round_amt,tmpitem_flag,tmpitem_name,item_flag,brand_no,oper_handle,vip_prc,item_barcode,add_amt,sale_prc1)",
                    "create table pos_pay(softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,card_no,pay_amt,pay_memo,trade_no)");
            }
            string sheetNo = "002275" + DateTime.Now.ToString("yyMMdd") + "00001";
            string operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            pos_master master = new pos_master { softid = "7", sheet_no = sheetNo, branch_no = "002201", oper_date = operDate, oper_id = "1001", jh_no = "75", sheet_type = "11", org_amt = 12.5M, real_amt = 12.5M, pay_amt = 12.5M, ret_flag = "0" };
            List<pos_detail> details = new List<pos_detail>
            {
                new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_name = "A", sub_qty = 1, real_prc = 10M, real_amt = 10M, oper_date = operDate, sell_way = "A" },
                new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = 2, item_id = 12, item_name = "B", sub_qty = 1, real_prc = 2.5M, real_amt = 2.5M, oper_date = operDate, sell_way = "A" }
            };
            List<pos_pay> pays = new List<pos_pay> { new pos_pay { softid = "7", sheet_no = sheetNo, sheet_sort = 1, oper_date = operDate, pay_way = "100", pay_amt = 12.5M } };

            Result result = new BizSale().Add(master, details, pays, null, true);

            Assert.Equal(withSaleTables, result.bResult);
            if (withSaleTables)
            {
                Assert.Equal("1", Column(Select(DbOperate.Bus, "select count(*) as n from pos_master"), "n"));
                Assert.Equal("2", Column(Select(DbOperate.Bus, "select count(*) as n from pos_detail"), "n"));
                Assert.Equal("1", Column(Select(DbOperate.Bus, "select count(*) as n from pos_pay"), "n"));
            }
        }

        [Fact]
        public void AddSale_SavesTheTastes()
        {
            Assert.True(MILELOR.Utility.Zip.UnZip(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            string sheetNo = "00227524010100002";
            pos_master master = new pos_master { softid = "7", sheet_no = sheetNo, branch_no = "002201", oper_date = "2024-01-01 10:00:00", oper_id = "1001", jh_no = "75", sheet_type = "11", real_amt = 10M, ret_flag = "0" };
            List<pos_detail> details = new List<pos_detail> { new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_name = "A", sub_qty = 1, real_prc = 10M, real_amt = 10M, sell_way = "A" } };
            List<pos_detailtaste> tastes = new List<pos_detailtaste> { new pos_detailtaste { softid = 7, sheet_no = sheetNo, sheet_sort = 1, taste_no = "01", item_id = 11, taste_name = "Hot" } };

            Assert.True(new BizSaleProduce().AddSale(master, details, tastes));

            Assert.Equal("Hot", Column(Select(DbOperate.Bus, "select taste_name from pos_detailtaste"), "taste_name"));
        }
    }
}
