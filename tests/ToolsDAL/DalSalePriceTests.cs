using MILELOR.DBUtility;
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.ToolsDAL
{
    [Collection("PosData")]
    public class DalSalePriceTests : PosDataTest
    {
        public DalSalePriceTests()
        {
            SysPara.softid = 1;
            SysPara.BranchNo = "000101";
            Exec(DbOperate.Down,
                "create table bi_distprc(softid int, branch_no varchar(20), item_id int, prc_type varchar(2), item_prc decimal(16,4))",
                "create table vip_typeinfo(softid int, viptype_no varchar(10), Is_integral varchar(1), sale_way varchar(2), discount decimal(16,4))",
                "insert into bi_distprc values(1,'000101',7,'AS',5)",
                "insert into bi_distprc values(1,'*',7,'AS',4.5)",
                "insert into bi_distprc values(1,'000102',7,'AS',3)",
                "insert into bi_distprc values(1,'000103',7,'BS',9)",
                "insert into bi_distprc values(2,'*',7,'AS',1)");
        }

        /// <summary>
        /// A branch's price of one type is its own row or the all-branch row '*', whichever is
        /// lower; head office (0000) has none.
        /// </summary>
        [Theory]
        [InlineData("000101", "AS", true, 4.5)]
        [InlineData("000102", "AS", true, 3.0)]
        [InlineData("000109", "AS", true, 4.5)]
        [InlineData("000103", "BS", true, 9.0)]
        [InlineData("000101", "AI", false, null)]
        [InlineData("0000", "AS", false, null)]
        public void GetbranchPrice_TakesTheLowerOfBranchAndAllBranchPrices(string branchNo, string type, bool found, double? price)
        {
            SalePriceRet ret = new DalSalePrice().GetbranchPrice(1, branchNo, new bi_item { item_id = 7 }, type);

            Assert.Equal(found, ret.bResult);
            Assert.Equal((decimal?)price, ret.Price);
        }

        /// <summary>
        /// Member price: a discount type (00) multiplies the retail or pack price, a pack price of
        /// 0 counting as unit_factor x retail; a member-price type (01) takes the branch's AV/BV
        /// price, else the item's member price, else retail.
        /// </summary>
        [Theory]
        [InlineData("00", 0.9, "A", 10, 0, 6, 0, 0, true, 9.0)]
        [InlineData("00", 0.9, "B", 2.5, 0, 6, 0, 0, true, 13.5)]
        [InlineData("00", 0.9, "B", 2.5, 12, 6, 0, 0, true, 10.8)]
        [InlineData("00", 0, "A", 10, 0, 6, 0, 0, false, null)]
        [InlineData("01", 0, "A", 10, 0, 1, 8, 0, true, 8.0)]
        [InlineData("01", 0, "A", 10, 0, 1, 8, 7, true, 7.0)]
        [InlineData("01", 0, "A", 10, 0, 1, 0, 0, true, 10.0)]
        public void GetViptype_Price_FollowsTheMemberTypesSaleWay(string saleWay, double discount, string unitType, double salePrc,
            double bigSalePrc, double unitFactor, double vipPrc, double branchVipPrc, bool found, double? expected)
        {
            Exec(DbOperate.Down, string.Format("insert into vip_typeinfo values(1,'V1','1','{0}',{1})", saleWay, discount));
            if (branchVipPrc > 0) Exec(DbOperate.Down, string.Format("insert into bi_distprc values(1,'000101',8,'AV',{0})", branchVipPrc));
            bi_item item = new bi_item
            {
                item_id = 8,
                sale_prc = (decimal)salePrc,
                big_saleprc = (decimal)bigSalePrc,
                unit_factor = (decimal)unitFactor,
                vip_prc = (decimal)vipPrc
            };

            SalePriceRet ret = new DalSalePrice().GetViptype_Price(1, item, "V1", unitType);

            Assert.Equal(found, ret.bResult);
            Assert.Equal((decimal?)expected, ret.Price);
        }

        /// <summary>
        /// A pack row with a discount rate (prc_zk other than 0) already prices one unit at the
        /// rate; only a fixed pack price is divided by the pack factor.
        /// </summary>
        [Fact]
        public void GetSaleDetail_PackRowWithARatePricesOneUnitAtTheRate()
        {
            Exec(DbOperate.Down,
                "create table pos_salespec_detail(softid int, sheet_no varchar(20), item_id int, prc_zk varchar(1), prc_zkrate decimal(16,4), unit_type varchar(1))",
                "create table bi_item(softid int, item_id int, unit_factor decimal(16,4))",
                "insert into pos_salespec_detail values(1,'PS1',8,'1',0.8,'B')",
                "insert into bi_item values(1,8,6)");

            SalePriceRet ret = new DalSalePrice().GetSaleDetail(1, "PS1", new bi_item { item_id = 8, sale_prc = 2.5m }, SalePrice.Special);

            Assert.True(ret.bResult);
            Assert.Equal(2.0m, ret.Price);
        }
    }
}
