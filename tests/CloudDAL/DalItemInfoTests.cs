using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// The sale screens' category pages read the shop's items from Down.pos (the shipped PosData.rar) through
    /// 035 DalItemInfo.GetItemInfo, by SQL when the items are not cached.
    /// </summary>
    [Collection("PosData")]
    public class DalItemInfoTests : PosDataTest
    {
        public DalItemInfoTests()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            SysPara.softid = 1;
            SysPara.BranchNo = "0001";
            Exec(DbOperate.Down,
                "insert into bi_item(softid,item_id,item_subno,item_name,cls_no,item_flag,item_status,sale_flag,item_sort) values(1,1,'S1','milk','0101','01','01','1',0)",
                "insert into bi_item(softid,item_id,item_subno,item_name,cls_no,item_flag,item_status,sale_flag,item_sort) values(1,2,'S2','bread','0101','02','01','1',0)",
                "insert into bi_item(softid,item_id,item_subno,item_name,cls_no,item_flag,item_status,sale_flag,item_sort) values(1,3,'S3','tea','0102','01','01','1',0)");
        }

        private static string Ids(List<bi_item> items)
        {
            return string.Join(",", (items ?? new List<bi_item>()).Select(i => i.item_id));
        }

        /// <summary>
        /// A class page limited to some item kinds (item_flag) gives that class's items of those kinds.
        /// </summary>
        [Fact]
        public void GetItemInfo_ClassWithItemFlag_GivesTheClassItemsOfThatKind()
        {
            List<bi_item> items = new DalItemInfo().GetItemInfo(new bi_itemparam { softid = 1, itemCls = "0101", parent_no = "01", item_flag = "01", pageIndex = 1, pageSize = 10 });
            Assert.Equal("1", Ids(items));
        }

        /// <summary>
        /// A shop given a single category in sys_branchdata sees only that category's items on the all-items page.
        /// </summary>
        [Fact]
        public void GetItemInfo_ShopWithOneAllowedCategory_ShowsOnlyThatCategory()
        {
            Exec(DbOperate.Down, "insert into sys_branchdata(softid,branch_no,data_no) values(1,'0001','0102')");

            List<bi_item> items = new DalItemInfo().GetItemInfo(new bi_itemparam { softid = 1, itemCls = "*", pageIndex = 1, pageSize = 10 });

            Assert.Equal("3", Ids(items));
        }
    }
}
