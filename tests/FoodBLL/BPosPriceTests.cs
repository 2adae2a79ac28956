using System;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.ItemInfo;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// Item price for a non-member in the large unit, from 040's BizPosPrice in local mode,
    /// with the promotion tables in the MariaDB that .ci/run starts (database bwtest).
    /// </summary>
    [Collection("MySQL")]
    public class BPosPriceTests : IDisposable
    {
        private static readonly string[] Tables = { "spec_currentprice_result", "bi_item", "spec_clszk_result", "spec_itemzk_result", "pos_specresult" };

        public BPosPriceTests()
        {
            StaticModel.ISaliSrv = false;
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            Drop();
            DBHelperMySQL.ExecuteSql("create table spec_currentprice_result(item_id int, item_size varchar(20), start_time date, end_time date, "
                + "sale_prc decimal(12,2), vipdesk_prc decimal(12,2), house_prc decimal(12,2), viphouse_prc decimal(12,2))");
            DBHelperMySQL.ExecuteSql("create table bi_item(item_id int, cls_no varchar(10))");
            DBHelperMySQL.ExecuteSql("create table spec_clszk_result(cls_no varchar(10), zk_rate decimal(6,4), start_date date, end_date date, "
                + "start_time varchar(5), end_time varchar(5), use_flag char(1), week_flag char(1), week_str varchar(7), viptype_no varchar(4))");
            DBHelperMySQL.ExecuteSql("create table spec_itemzk_result(item_id int, item_size varchar(20), zkprc_flag char(1), zk_prc decimal(12,4), "
                + "start_date date, end_date date, start_time varchar(5), end_time varchar(5), use_flag char(1), week_flag char(1), week_str varchar(7), viptype_no varchar(4))");
            DBHelperMySQL.ExecuteSql("create table pos_specresult(softid int, branch_no varchar(6), sheet_no varchar(20), sheet_type varchar(2), item_id varchar(10), "
                + "item_size varchar(20), unit_type char(1), display_flag char(1), prc_zk decimal(12,2), prc_zkrate decimal(6,4), is_integral char(1), "
                + "start_date varchar(30), end_date varchar(30), start_time varchar(10), end_time varchar(10), vip_type varchar(4))");
        }

        public void Dispose()
        {
            Drop();
        }

        private static void Drop()
        {
            foreach (string table in Tables)
            {
                DBHelperMySQL.ExecuteSql("drop table if exists " + table);
            }
        }

        /// <summary>
        /// With no large-unit price the small price is scaled by the unit factor (10 x 3); an item
        /// promotion found for the small price, a rate or a fixed price, is scaled the same way
        /// and wins when it is lower.
        /// </summary>
        [Theory]
        [InlineData(null, 0, 30)]
        [InlineData("1", 0.8, 24)]
        [InlineData("0", 9, 27)]
        [InlineData("0", 11, 30)]
        public void GetSalePrice_LargeUnit_ScalesPriceAndItemPromotion(string zkprcFlag, double zkPrc, double expected)
        {
            if (zkprcFlag != null)
            {
                DBHelperMySQL.ExecuteSql("insert into spec_itemzk_result values(7, '', '" + zkprcFlag + "', " + zkPrc.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    + ", curdate(), curdate(), '00:00', '23:59', '1', '0', '', '*')");
            }
            var param = new SalePriceParam { softid = 1, BranchNo = "0001", item_id = 7, unitType = "B", unit_factor = 3, sale_prc = 10, big_saleprc = 0, viptype_no = string.Empty };

            SalePriceRet ret = new BizPosPrice().GetSalePrice(param);

            Assert.Equal((decimal)expected, ret.Price);
        }

        /// <summary>
        /// With no special sheet for the large unit, the small unit's special price (10 x 0.8) is
        /// used, scaled by the unit factor (8 x 3 = 24, below 10 x 3).
        /// </summary>
        [Fact]
        public void GetSalePrice_LargeUnit_FallsBackToSmallUnitSpecialPrice()
        {
            DBHelperMySQL.ExecuteSql("insert into pos_specresult values(1, '0001', 'PS1', 'PS', '7', '', 'A', '1', 1, 0.8, '1', "
                + "'2000-01-01 00:00:00.000', '2999-12-31 00:00:00.000', '00:00:00', '23:59:59', '')");
            var param = new SalePriceParam { softid = 1, BranchNo = "0001", item_id = 7, unitType = "B", unit_factor = 3, sale_prc = 10, big_saleprc = 0, viptype_no = string.Empty };

            SalePriceRet ret = new BizPosPrice().GetSalePrice(param);

            Assert.Equal(24m, ret.Price);
        }
    }
}
