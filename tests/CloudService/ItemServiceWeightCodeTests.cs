using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Service.Item;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudService
{
    /// <summary>
    /// 056's ItemService turning a 13-digit scale barcode (prefix, 5-digit item sub-number, 5-digit
    /// value, check digit) into one priced item, against bi_item in PosData\Down.pos.
    /// </summary>
    [Collection("PosData")]
    public class ItemServiceWeightCodeTests : PosDataTest
    {
        private readonly Dictionary<string, string> cache = new Dictionary<string, string>();

        public ItemServiceWeightCodeTests()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "0000";
            SysPara.Trade = PosTrade.retail;
            StaticDelegate._GetCacheService = sysid => cache.TryGetValue(sysid, out string v) ? v : "";
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_subno varchar(20), item_name varchar(40), item_barcode varchar(20), big_barcode varchar(20), py_code varchar(20), cls_no varchar(20), item_sort int, item_status varchar(2), sale_flag varchar(1), item_flag varchar(2), sale_prc decimal(10,2))",
                "create table bi_itembar(softid int, item_id int, item_barcode varchar(20))",
                "create table bi_pic(softid int, item_id int, pic_sort int, pic_path varchar(100))",
                "insert into bi_item values(1,1,'12345','apple','111','','PG','0101',0,'01','1','01',10)",
                "insert into bi_item values(1,2,'54321','egg','222','','JD','0101',0,'01','1','02',10)",
                "insert into bi_item values(1,3,'67890','melon','333','','XG','0101',0,'01','1','01',0)");
        }

        /// <summary>
        /// Amount codes ("02", also when unset) give the amount and derive the quantity from the
        /// price; quantity codes ("07") give the quantity, whole for items flagged "02".
        /// </summary>
        [Theory]
        [InlineData("2212345015004", "02", "15.00", "1.5", 10)]
        [InlineData("2212345015004", "", "15.00", "1.5", 10)]
        [InlineData("2212345015004", "07", "15.000", "1.5", 10)]
        [InlineData("2554321000034", "07", "30", "3", 10)]
        public void ScaleCodeGivesOnePricedItem(string code, string barCodeType, string amt, string num, decimal price)
        {
            cache["elebarCodeType"] = barCodeType;
            cache["elescalageAmt"] = "2";
            cache["elescalageQty"] = "3";

            List<bi_item> items = new ItemService().Select_Item_Info(new ItemQueryParam { Contition = code });

            bi_item item = Assert.Single(items);
            Assert.Equal(decimal.Parse(amt), item.NAmt);
            Assert.Equal(decimal.Parse(num), item.NNum);
            Assert.Equal(price, item.NPrice);
            Assert.Equal("G", item.pub_flag3);
        }

        /// <summary>
        /// An amount code for an item priced 0 still gives the item, at quantity 0.
        /// </summary>
        [Fact]
        public void AmountCodeOfZeroPricedItemGivesTheItem()
        {
            cache["elebarCodeType"] = "02";
            cache["elescalageAmt"] = "2";

            bi_item item = Assert.Single(new ItemService().Select_Item_Info(new ItemQueryParam { Contition = "2267890015004" }));
            Assert.Equal(15m, item.NAmt);
            Assert.Equal(0m, item.NNum);
        }

        /// <summary>
        /// A query by category lists that category's items.
        /// </summary>
        [Fact]
        public void CategoryQueryListsItsItems()
        {
            Exec(DbOperate.Down, "insert into bi_item values(1,4,'11111','pear','444','','L','0102',0,'01','1','01',5)");

            bi_item item = Assert.Single(new ItemService().Select_Item_Info(new ItemQueryParam { ItemCls = "0102" }));
            Assert.Equal(4, item.item_id);
        }

        /// <summary>
        /// Only the retail trades read scale codes, only 13-digit codes with the configured
        /// prefixes, and only where the sub-number names an item.
        /// </summary>
        [Theory]
        [InlineData(PosTrade.retail, "2212345015004", null, true)]
        [InlineData(PosTrade.Business, "2212345015004", null, false)]
        [InlineData(PosTrade.retail, "221234501500", null, false)]
        [InlineData(PosTrade.retail, "2312345015004", null, false)]
        [InlineData(PosTrade.retail, "2312345015004", "23", true)]
        [InlineData(PosTrade.retail, "2299999015004", null, false)]
        public void OnlyMatchingCodesAreRead(PosTrade trade, string code, string prefix, bool read)
        {
            SysPara.Trade = trade;
            cache["elebarCodeType"] = "02";
            cache["elescalageAmt"] = "2";
            if (prefix != null) cache["elescalageStart"] = prefix;

            bi_item item = new ItemService().ParsingBarCode(new ItemQueryParam { Contition = code });

            Assert.Equal(read, item != null);
        }
    }
}
