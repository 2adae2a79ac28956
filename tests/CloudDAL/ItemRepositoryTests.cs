using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Repository.Item;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    [Collection("PosData")]
    public class ItemRepositoryTests : PosDataTest
    {
        public ItemRepositoryTests()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "000101";
            StaticDelegate._GetCacheService = sysid => "0";
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_subno varchar(20), item_name varchar(40), item_barcode varchar(20), big_barcode varchar(20), py_code varchar(20), cls_no varchar(20), item_sort int, item_status varchar(2), sale_flag varchar(1))",
                "create table bi_itembar(softid int, item_id int, item_barcode varchar(20))",
                "create table bi_pic(softid int, item_id int, pic_sort int, pic_path varchar(100))",
                "insert into bi_item values(1,1,'S1','milk','111','','NN','0101',3,'01','1')",
                "insert into bi_item values(1,2,'S2','milk tea','222','','NC','0102',0,'01','1')",
                "insert into bi_item values(1,3,'S3','bread','333','','MB','0101',1,'01','1')",
                "insert into bi_item values(1,4,'S4','cake','444','','DG','0101',5,'01','1')",
                "insert into bi_item values(1,5,'S5','old','555','','J','0101',4,'00','1')",
                "insert into bi_item values(1,6,'S6','unsold','666','','B','0101',6,'01','0')",
                "insert into bi_item values(2,7,'S7','milk','777','','NN','0101',1,'01','1')");
        }

        private static string Ids(List<bi_item> items)
        {
            return string.Join(",", items.Select(i => i.item_id));
        }

        /// <summary>
        /// A category's saleable items of the shop, ordered by item_sort (item_id where it is 0),
        /// one 1-based page at a time.
        /// </summary>
        [Theory]
        [InlineData(1, "3,2")]
        [InlineData(2, "1,4")]
        [InlineData(3, "")]
        public void GetItemInfoList_PagesTheCategoryInSortOrder(int page, string expected)
        {
            List<bi_item> items = new ItemRepository().GetItemInfoList(new ItemQueryRepositoryParam
            {
                QueryType = EItemQueryType.Class,
                ClsType = "01",
                PageIndex = page,
                PageSize = 2
            });

            Assert.Equal(expected, Ids(items));
        }

        /// <summary>
        /// An exact search (Precise, the name callers give EqualTo) matches whole upper-cased
        /// values, any other matches inside them.
        /// </summary>
        [Theory]
        [InlineData(QueryType.Precise, "nn", "1")]
        [InlineData(QueryType.Like, "n", "2,1")]
        public void GetItemInfoList_SearchKeyType(QueryType type, string key, string expected)
        {
            List<bi_item> items = new ItemRepository().GetItemInfoList(new ItemQueryRepositoryParam
            {
                QueryType = EItemQueryType.Search,
                SearchKeyType = type,
                SearchKey = key
            });

            Assert.Equal(expected, Ids(items));
        }

        /// <summary>
        /// A branch with categories of its own (sys_branchdata, under the first four characters of
        /// BranchNo) lists and counts the same items: those of its categories.
        /// </summary>
        [Fact]
        public void BranchCategories_CountMatchesTheList()
        {
            Exec(DbOperate.Down, "create table sys_branchdata(softid int, branch_no varchar(10), data_no varchar(20))",
                "insert into sys_branchdata values(1,'0001','0102')");
            ItemQueryRepositoryParam param = new ItemQueryRepositoryParam { QueryType = EItemQueryType.Class, ClsType = "01", IsGetBranch = true };

            Assert.Equal("2", Ids(new ItemRepository().GetItemInfoList(param)));
            Assert.Equal(1, new ItemRepository().GetItemInfoCount(param));
        }
    }
}
