using MILELOR.Food.Transfer.DAL;
using Xunit;

namespace BackEnd.Tests.FoodTransferDAL
{
    [Collection("MySQL")]
    public class DalItemInfoTests : FoodTransferDbTest
    {
        public DalItemInfoTests() : base("bi_distprc", "bi_item")
        {
            Exec("create table bi_distprc(softid int, branch_no varchar(6), item_id int, prc_type varchar(2), item_prc decimal(12,2))",
                "create table bi_item(softid int, item_id int, in_prc decimal(12,2), sale_prc decimal(12,2), togo_prc decimal(12,2))",
                "insert into bi_item values(1, 7, 1, 2, 3)", "insert into bi_item values(2, 7, 1, 2, 3)");
        }

        /// <summary>
        /// A branch's own price overwrites the item's price column that its type names, for that
        /// company's item only.
        /// </summary>
        [Theory]
        [InlineData("AI", "12.50:2.00:3.00")]
        [InlineData("AS", "1.00:12.50:3.00")]
        [InlineData("AT", "1.00:2.00:12.50")]
        public void UpdateBranchPrc_WritesTheColumnThePriceTypeNames(string prcType, string prices)
        {
            Exec(string.Format("insert into bi_distprc values(1, '01', 7, '{0}', 12.5)", prcType));

            new DalItemInfo().UpdateBranchPrc(1, "01");

            Assert.Equal(prices, Column("select concat(in_prc,':',sale_prc,':',togo_prc) from bi_item where softid=1"));
            Assert.Equal("1.00:2.00:3.00", Column("select concat(in_prc,':',sale_prc,':',togo_prc) from bi_item where softid=2"));
        }
    }
}
