using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Tools;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.Tools
{
    [Collection("PosData")]
    public class SheetPickerTests : PosDataTest
    {
        private class Picker : FrmVipSpecSheet
        {
            public Picker() : base(false) { }
            public IList Masters(DateTime begin, DateTime end) { return QueryMasters(begin, end, ""); }
            public List<bi_item> Items(object master) { return QueryItems(master); }
            public List<bi_item> Imported(params Tuple<int, decimal>[] lines) { return ToItems(lines); }
        }

        /// <summary>
        /// The member special-price picker of the print screens lists each approved member sheet of
        /// this branch (or of all branches) once, and hands on the items of the chosen sheet, one
        /// label each; ordinary special sheets and other branches' sheets stay out.
        /// </summary>
        [Fact]
        public void VipSpecSheet_ListsMemberSheetsOnceAndHandsOnTheirItems()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "000101";
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_name varchar(40))",
                "insert into bi_item values(1,7,'tea'),(1,8,'milk'),(1,9,'salt')",
                "create table pos_specresult(softid int, sheet_no varchar(20), prc_zk varchar(10), branch_no varchar(20), item_id int,"
                + " start_date varchar(30), end_date varchar(30), prc_zkrate decimal(16,4), unit_type varchar(1), is_integral varchar(1),"
                + " limit_type varchar(1), limit_qty decimal(16,4), last_date varchar(30), display_flag varchar(1), sheet_type varchar(2), vip_type varchar(10))",
                "insert into pos_specresult values(1,'PV01','1','000101',7,'2026-01-01 00:00:00.000','2026-12-31 00:00:00.000',1,'A','0','0',0,'','1','PV','%')",
                "insert into pos_specresult values(1,'PV01','1','000101',8,'2026-01-01 00:00:00.000','2026-12-31 00:00:00.000',1,'A','0','0',0,'','1','PV','%')",
                "insert into pos_specresult values(1,'PV02','1','*',9,'2026-01-01 00:00:00.000','2026-12-31 00:00:00.000',1,'A','0','0',0,'','1','PV','%')",
                "insert into pos_specresult values(1,'PS01','1','000101',9,'2026-01-01 00:00:00.000','2026-12-31 00:00:00.000',1,'A','0','0',0,'','1','PS','%')",
                "insert into pos_specresult values(1,'PV03','1','000102',9,'2026-01-01 00:00:00.000','2026-12-31 00:00:00.000',1,'A','0','0',0,'','1','PV','%')");

            using (Picker picker = new Picker())
            {
                List<SpecSheetRet> sheets = picker.Masters(new DateTime(2026, 6, 1), new DateTime(2026, 6, 30)).Cast<SpecSheetRet>().ToList();
                Assert.Equal(new[] { "PV01", "PV02" }, sheets.Select(s => s.saleSheet_no).OrderBy(s => s));

                List<bi_item> items = picker.Items(sheets.First(s => s.saleSheet_no == "PV01"));
                Assert.Equal(new[] { 7, 8 }, items.Select(i => i.item_id).OrderBy(i => i));
                Assert.All(items, i => Assert.Equal(1m, i.item_qty));
            }
        }

        /// <summary>
        /// A document's items, imported from the local item table, print their sale price as their
        /// original price (原价), as the items the print screens' own search finds do.
        /// </summary>
        [Fact]
        public void ImportedItems_PrintTheirSalePriceAsTheOriginalPrice()
        {
            SysPara.softid = 1;
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_name varchar(40), sale_prc decimal(16,4))",
                "insert into bi_item values(1,7,'tea',3.5)");

            using (Picker picker = new Picker())
            {
                bi_item item = Assert.Single(picker.Imported(Tuple.Create(7, 2m)));
                Assert.Equal(3.5m, item.org_prc);
            }
        }
    }
}
