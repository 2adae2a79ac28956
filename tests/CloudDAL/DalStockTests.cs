using System.Data;
using MILELOR.Cloud.POS.DAL;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// The stock query (035 DalStock) on Down.pos.
    /// </summary>
    [Collection("PosData")]
    public class DalStockTests : PosDataTest
    {
        /// <summary>
        /// An item's stock is found by a part of its barcode or by its whole sub-number.
        /// </summary>
        [Theory]
        [InlineData("6901")]
        [InlineData("A-17")]
        public void GetBranchStock_FindsTheItemByBarcodeOrSubNumber(string key)
        {
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_barcode varchar(30), item_subno varchar(30), unit_no varchar(10), item_name varchar(60))",
                "create table jxc_stock(item_id int, branch_no varchar(6), stock_qty decimal(16,4))",
                "create table bi_branch(softid int, branch_no varchar(6), branch_name varchar(60))",
                "insert into bi_item values(1,7,'6901234567890','A-17','pc','Tea')",
                "insert into jxc_stock values(7,'000101',12)",
                "insert into bi_branch values(1,'000101','Shop one')");

            DataTable dt = new DalStock().GetBranchStock(key, "0001");

            Assert.Equal("7", Column(dt, "item_id"));
        }
    }
}
