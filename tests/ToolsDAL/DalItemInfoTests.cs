using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.ToolsDAL
{
    [Collection("PosData")]
    public class DalItemInfoTests : PosDataTest
    {
        public DalItemInfoTests()
        {
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, cls_no varchar(20), brand_no varchar(20), sup_no varchar(20), item_subno varchar(20),"
                + " item_barcode varchar(30), big_barcode varchar(30), item_name varchar(60), py_code varchar(20), item_status varchar(2), item_size varchar(20),"
                + " nz_no varchar(20), unit_no varchar(10), sale_prc decimal(16,4), unit_factor decimal(16,4), integral_rate decimal(16,4), valid_days int(11))",
                "create table bi_brand(softid int, brand_no varchar(20), brand_name varchar(40))",
                "create table bi_sup(softid int, sup_no varchar(20), sup_name varchar(40))",
                "insert into bi_brand values(1,'B1','Brand one')",
                "insert into bi_sup values(1,'S1','Supplier one')",
                "insert into bi_item values(1,1,'0101','B1','S1','A001','6901','16901','Cola','KL','01','M','N1','瓶',2.5,6,0,30)",
                "insert into bi_item values(1,2,'0102','B2','S1','A002','6902',null,'it''s tea','CY','01','','N1','瓶',3,1,0.5,null)",
                "insert into bi_item values(1,3,'0201','B1','S2','A003','6903',null,'Cola Zero','KLZ','00',null,'N1','瓶',4,1,1,null)",
                "insert into bi_item values(1,4,'0202','B2','S2','A004','6904',null,'Water','S','01','L','N1','瓶',1,1,0,null)",
                "insert into bi_item values(2,5,'0101','B1','S1','A001','6901',null,'Cola','KL','01','M','N1','瓶',9,1,0,null)");
        }

        /// <summary>
        /// The list filters by shop, by category prefix, brand or supplier (typeChoice), by a
        /// search key that is matched exactly or anywhere (queryType) and case-insensitively, and
        /// leaves stopped goods (status 00) out unless asked for; pages are 1-based and the count
        /// ignores paging.
        /// </summary>
        [Theory]
        [InlineData(0, "01", null, false, false, 1, 10, "1,2", 2)]
        [InlineData(1, "B1", null, false, true, 1, 10, "1,3", 2)]
        [InlineData(2, "S1", null, false, false, 1, 10, "1,2", 2)]
        [InlineData(0, null, "cola", false, true, 1, 10, "1,3", 2)]
        [InlineData(0, null, "cola", true, true, 1, 10, "1", 1)]
        [InlineData(0, null, "6902", true, false, 1, 10, "2", 1)]
        [InlineData(0, null, "it's", false, false, 1, 10, "2", 1)]
        [InlineData(0, null, null, false, false, 2, 2, "4", 3)]
        public void GetItemInfo_FiltersAndPages(int typeChoice, string itemCls, string sechkey, bool exact, bool withStopped,
            int pageIndex, int pageSize, string expectedIds, int expectedCount)
        {
            bi_itemparam param = new bi_itemparam
            {
                sortid = 1,
                typeChoice = typeChoice,
                itemCls = itemCls,
                sechkey = sechkey,
                queryType = exact,
                isSechStopGoods = withStopped,
                pageIndex = pageIndex,
                pageSize = pageSize
            };
            DalItemInfo dal = new DalItemInfo();

            DataTable dt = dal.GetItemInfo(param);

            Assert.Equal(expectedIds, Column(dt, "item_id"));
            Assert.Equal(expectedCount, dal.GetItemInfoQty(param));
        }

        [Fact]
        public void GetItemInfo_JoinsBrandAndSupplierNames()
        {
            DataTable dt = new DalItemInfo().GetItemInfo(new bi_itemparam { sortid = 1, sechkey = "A001", queryType = true, pageIndex = 1, pageSize = 10 });

            Assert.Equal("Brand one", dt.Rows[0]["brand_name"]);
            Assert.Equal("Supplier one", dt.Rows[0]["sup_name"]);
        }

        /// <summary>
        /// Rows become models by column name: decimals stay exact, an int column fills a string
        /// property and a NULL leaves the property unset; only the shop's own rows are read.
        /// </summary>
        [Fact]
        public void GetItemLst_ConvertsRowsToModels()
        {
            List<bi_item> items = new DalItemInfo().GetItemLst(1, new List<int?> { 1, 2, 5 });

            Assert.Equal(new[] { 1, 2 }, items.Select(p => p.item_id).OrderBy(p => p).ToArray());
            bi_item cola = items.First(p => p.item_id == 1);
            Assert.Equal(2.5m, cola.sale_prc);
            Assert.Equal(6m, cola.unit_factor);
            Assert.Equal("30", cola.valid_days);
            Assert.Equal("16901", cola.big_barcode);
            Assert.Null(items.First(p => p.item_id == 2).big_barcode);
        }

        /// <summary>
        /// Scalar lookups by sub-number and barcode: a big-pack barcode or an extra barcode also
        /// finds the item, and an unknown key gives empty text or zero.
        /// </summary>
        [Theory]
        [InlineData("6901", "A001")]
        [InlineData("16901", "A001")]
        [InlineData("7777", "A004")]
        [InlineData("0000", "")]
        public void GetSubno_FindsItemByAnyOfItsBarcodes(string barcode, string expected)
        {
            Exec(DbOperate.Down,
                "create table bi_itembar(softid int, item_id int, item_barcode varchar(30), bar_memo varchar(40), color_id int, cm_id int, unit_type varchar(1))",
                "insert into bi_itembar values(1,4,'7777','',0,0,'B')");

            Assert.Equal(expected, new DalItemInfo().GetSubno(1, barcode));
        }

        /// <summary>
        /// By nz_no, optionally narrowed by size: the size is trimmed, and a blank size matches
        /// only items with an empty or NULL size. is_integral and Old_is_integral follow
        /// integral_rate.
        /// </summary>
        [Theory]
        [InlineData(false, "", "1,2,3,4")]
        [InlineData(true, " M", "1")]
        [InlineData(true, "  ", "2,3")]
        public void SelectBiItem_MatchesSize(bool hasSize, string size, string expectedIds)
        {
            List<bi_item> items = new DalNZSour().SelectBiItem(1, "N1", hasSize, size);

            Assert.Equal(expectedIds, string.Join(",", items.Select(p => p.item_id).OrderBy(p => p)));
            foreach (bi_item item in items)
            {
                Assert.Equal(item.integral_rate != 0, item.is_integral);
                Assert.Equal(item.is_integral, item.Old_is_integral);
            }
        }
    }
}
