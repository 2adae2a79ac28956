using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudDAL
{
    /// <summary>
    /// The till's promotion price (035 DalSalePrice) read from pos_specresult in Down.pos.
    /// </summary>
    [Collection("PosData")]
    public class DalSalePriceTests : PosDataTest
    {
        public DalSalePriceTests()
        {
            Exec(DbOperate.Down,
                "create table pos_specresult(softid int not null, sheet_no varchar(20) not null, sheet_sort int not null, sheet_type varchar(2), " +
                "branch_no varchar(6), item_id int, clsbrand_flag varchar(1), clsbrand_no varchar(20), vip_type varchar(30), unit_type varchar(1), " +
                "prc_zk varchar(2), prc_zkrate decimal(24,8), is_integral varchar(1), limit_type varchar(2), limit_qty decimal(24,8), " +
                "start_date datetime, end_date datetime, start_time varchar(8), end_time varchar(8), week_str varchar(7), display_flag varchar(1), " +
                "month_str varchar(31), primary key (softid, sheet_no, sheet_sort))");
        }

        private static void Sheet(string sheetNo, string sheetType, string clsNo, string prcZk, double rate)
        {
            Exec(DbOperate.Down, string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "insert into pos_specresult(softid,sheet_no,sheet_sort,sheet_type,branch_no,item_id,clsbrand_flag,clsbrand_no,vip_type,unit_type,prc_zk,prc_zkrate," +
                "is_integral,limit_type,limit_qty,start_date,end_date,start_time,end_time,display_flag) " +
                "values(1,'{0}',1,'{1}','*',7,'1','{2}','*','A','{3}',{4},'0','0',0,'2000-01-01','2999-12-31','00:00:00','23:59:59','1')",
                sheetNo, sheetType, clsNo, prcZk, rate));
        }

        /// <summary>
        /// Of two item promotions the cheaper one wins: a special price of 5 stays ahead of a
        /// later 90% sheet (9 on a retail price of 10).
        /// </summary>
        [Fact]
        public void GetPosSalePrice_KeepsTheCheaperSheet()
        {
            Sheet("S1", "PS", "", "0", 5);
            Sheet("S2", "PS", "", "6", 0.9);

            SalePriceRet ret = new DalSalePrice().GetPosSalePrice(1, "000101", new bi_item { item_id = 7, sale_prc = 10, unit_factor = 1 }, "A");

            Assert.True(ret.bResult);
            Assert.Equal(5m, ret.Price);
            Assert.Equal("S1", ret.SaleSheet_no);
        }

        /// <summary>
        /// A later category sheet on the member price (mode 3, 90% of 8 = 7.2) is priced against
        /// the member price and beats a 90% sheet on the retail price (9).
        /// </summary>
        [Fact]
        public void GetClssPecPosSalePrice_PricesMemberPriceSheetsOnTheMemberPrice()
        {
            Sheet("C1", "PC", "01", "1", 0.9);
            Sheet("C2", "PC", "01", "3", 0.9);

            SalePriceRet ret = new DalSalePrice().GetClssPecPosSalePrice(1, "000101",
                new bi_item { item_id = 7, cls_no = "01", sale_prc = 10, vip_prc = 8, unit_factor = 1 }, "A");

            Assert.True(ret.bResult);
            Assert.Equal(7.2m, ret.Price);
            Assert.Equal("C2", ret.SaleSheet_no);
        }
    }
}
