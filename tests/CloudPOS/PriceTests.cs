using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.DBUtility;
using MILELOR.Utility.BWSimpleCache;
using Xunit;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// 036's price side on a Down.pos the test makes: the sale price a line gets (standard,
    /// branch, POS special, member type price, stacking), the discount-code price, and the
    /// member points rule read through BizVipInfo; and an "X items for Y" promotion on a sale.
    /// </summary>
    [Collection("PosData")]
    public class PriceTests : PosDataTest, IDisposable
    {
        public PriceTests()
        {
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Trade = PosTrade.Business;
            foreach (string key in new[] { "IsMoreDiscount", "allowVipTallSale" }) DataCache.DelCache(key);
            Exec(DbOperate.Down,
                "create table sys_system(softid int, sys_id varchar(30), sys_value varchar(100), item_ver varchar(10))",
                "create table sys_system_branch(softid int, branch_no varchar(6), sys_id varchar(30), sys_value varchar(100))",
                "create table bi_distprc(softid int, branch_no varchar(6), item_id int, prc_type varchar(4), item_prc numeric)",
                "insert into bi_distprc values(7,'0022',2,'AS',9)",
                "insert into bi_distprc values(8,'0022',1,'AS',1)",
                "create table pos_specresult(softid int, branch_no varchar(6), sheet_no varchar(20), sheet_type varchar(2), item_id int, unit_type varchar(1), prc_zk varchar(1), prc_zkrate numeric, is_integral int, limit_type int, limit_qty numeric, display_flag varchar(1), start_date varchar(30), end_date varchar(30), start_time varchar(10), end_time varchar(10), week_str varchar(7), month_str varchar(31), vip_type varchar(10), sheet_sort int, clsbrand_flag varchar(1), clsbrand_no varchar(20), more_value numeric, sel_qty numeric, dou_flag varchar(1), last_date varchar(30))",
                "insert into pos_specresult values(7,'*','S1','PS',3,'A','0',7,0,0,0,'1','2000-01-01 00:00:00.000','2999-12-31 00:00:00.000','00:00:00','23:59:59','','','',1,'0','',0,0,'0','')",
                "create table vip_typeinfo(softid int, viptype_no varchar(10), viptype_name varchar(20), sale_way varchar(2), is_integral varchar(1), is_spare varchar(1), discount numeric, pay_rate numeric, vpaychatid varchar(20), vpaychatname varchar(20))",
                "insert into vip_typeinfo values(7,'V1','Gold','00','1','0',0.9,1,'','')");
        }

        public new void Dispose()
        {
            foreach (string key in new[] { "IsMoreDiscount", "allowVipTallSale" }) DataCache.DelCache(key);
            base.Dispose();
        }

        private static bi_item Item(int itemId, string zkFlag = "1")
        {
            return new bi_item { softid = 7, item_id = itemId, sale_prc = 10, big_saleprc = 0, unit_factor = 6, zk_flag = zkFlag, is_integral = "1", itemcs_flag = "0", item_flag = "00" };
        }

        /// <summary>
        /// The lowest price that applies to the line wins: the standard price (a big unit at the
        /// unit price times the factor), this branch's price, a POS special (not for an item that
        /// takes no discount), the member type's discount; with stacking on, the member discount
        /// applies to the special price.
        /// </summary>
        [Theory]
        [InlineData(1, "A", "", "1", "", "10", "")]
        [InlineData(1, "B", "", "1", "", "60", "")]
        [InlineData(2, "A", "", "1", "", "9", "AS")]
        [InlineData(3, "A", "", "1", "", "7", "00")]
        [InlineData(3, "A", "", "0", "", "10", "")]
        [InlineData(1, "A", "V1", "1", "", "9", "V0")]
        [InlineData(3, "A", "V1", "1", "", "7", "00")]
        [InlineData(3, "A", "V1", "1", "0", "6.3", "00")]
        public void GetSalePrice_TakesTheLowestPriceThatApplies(int itemId, string unitType, string vipType, string zkFlag, string isMoreDiscount, string price, string saleType)
        {
            if (isMoreDiscount != "") Exec(DbOperate.Down, "insert into sys_system values(7,'IsMoreDiscount','" + isMoreDiscount + "','')");

            SalePriceRet ret = BizPrice.GetSalePrice(Item(itemId, zkFlag), "", unitType, vipType, true, 0, null);

            Assert.True(ret.bResult);
            Assert.Equal(decimal.Parse(price), ret.Price.Value);
            Assert.Equal(saleType, ret.SaleType ?? "");
        }

        /// <summary>
        /// Points are earned only when the caller asks for them and the winning price allows them
        /// (the special here earns none).
        /// </summary>
        [Theory]
        [InlineData(1, true, true)]
        [InlineData(1, false, false)]
        [InlineData(3, true, false)]
        public void GetSalePrice_PointsFollowTheWinningPrice(int itemId, bool isIntegral, bool expected)
        {
            Assert.Equal(expected, BizPrice.GetSalePrice(Item(itemId), "A", "", isIntegral).Is_integral);
        }

        /// <summary>
        /// A discount code keeps its price (type 31) unless the item's own price is lower.
        /// </summary>
        [Theory]
        [InlineData(1, "8", "8", "31")]
        [InlineData(3, "8", "7", "00")]
        public void GetZKPrice_KeepsTheCodePriceUnlessTheItemsPriceIsLower(int itemId, string codePrice, string price, string saleType)
        {
            SalePriceRet ret = BizPrice.GetZKPrice(7, "", Item(itemId), "", "A", true, decimal.Parse(codePrice));

            Assert.Equal(decimal.Parse(price), ret.Price.Value);
            Assert.Equal(saleType, ret.SaleType);
        }

        /// <summary>
        /// A rate code on a line whose memo holds an earlier code's short note: the note is
        /// replaced by the new code's, and the code is kept on the line.
        /// </summary>
        [Fact]
        public void ZkmCalc_ReplacesAShortEarlierCodeNote()
        {
            UserItem line = new UserItem(UserItem.Style.Sale, Item(1)) { item_qty = 1, sale_prc = 10, sale_memo = "使用折扣码:ZK1" };
            zkmModel code = new zkmModel { is_upzk = "1", prc_zk = "1", prc_zkrate = 0.8M, zk_barcode = "ZK2" };

            new BizZKM().Calc("S1", 1, line, code);

            Assert.Same(code, line.zkm);
            Assert.Equal("使用折扣码:ZK2", line.sale_memo);
            Assert.Equal(8M, line.sale_prc);
        }

        /// <summary>
        /// Which promotion types still earn points under the ItemIntegral setting: 0 all; 1 none
        /// discounted or promoted; 2 none promoted but hand discounts; 3 none hand-discounted.
        /// </summary>
        [Theory]
        [InlineData("", "1", true)]
        [InlineData("00", "0", true)]
        [InlineData("30", "1", false)]
        [InlineData("30", "2", true)]
        [InlineData("00", "2", false)]
        [InlineData("31", "3", false)]
        [InlineData("00", "3", true)]
        public void IsSpecIntegral_FollowsTheItemIntegralSetting(string specType, string itemIntegral, bool expected)
        {
            Assert.Equal(expected, BizPrice.IsSpecIntegral(specType, itemIntegral));
        }

        /// <summary>
        /// The shop's whole-sale points rule comes from Down.pos, and its rate type rounds the
        /// points: 00 to two places, 01 to whole points, 02 down to whole points.
        /// </summary>
        [Theory]
        [InlineData("00", "12.675", "12.68")]
        [InlineData("01", "12.5", "13")]
        [InlineData("02", "12.9", "12")]
        public void GetRateType_RoundsThePointsByTheShopsRule(string rateType, string points, string expected)
        {
            Exec(DbOperate.Down,
                "create table vip_integralrule(softid int, rule_type varchar(2), integral_rate numeric, rate_type varchar(2), more_amt numeric)",
                "insert into vip_integralrule values(7,'00',1,'" + rateType + "',0)",
                "insert into vip_integralrule values(8,'00',1,'99',0)");

            Vip_IntegralRule rule = new BizVipInfo().GetRateType(SysPara.softid);

            Assert.Equal(decimal.Parse(expected), BizVipInfo.GetVipIntegral(rule.rate_type, decimal.Parse(points)));
        }
        /// <summary>
        /// "3 for 10": each complete group of three is sold for 10 on lines marked with the deal;
        /// the rest keeps its price, and fewer than three get no deal.
        /// </summary>
        [Theory]
        [InlineData(4, 3, "10", "15")]
        [InlineData(6, 6, "20", "20")]
        [InlineData(2, 0, "0", "10")]
        public void OrderRecalculatePrice_SplitsOffTheXForYGroups(int qty, int dealQty, string dealAmt, string total)
        {
            bi_item item = Item(1);
            item.cls_no = "01";
            UserItem line = new UserItem(UserItem.Style.Sale, item) { item_qty = qty, sale_prc = 5, sale_amt = qty * 5, GUID = "L1", SpecType = "" };
            var promotion = new PromotionComputingCenter<UserItem>
            {
                OldDatas = new List<UserItem> { line },
                SpecGiveResult = new SpecGiveResult(),
                SpecAGiveAResult = new SpecGiveResult(),
                SaleMoreAddList = new List<BizSaleMoreModel>(),
                SpecXYs = new List<PosSpecX_Y> { new PosSpecX_Y { sheet_no = "XY1", clsbrand_flag = "0", clsbrand_no = "1", x_amt = 10, y_qty = 3 } },
                PosSpecMorePQs = new List<PosSpecMorePQ>(),
            };

            PromotionComputingCenter<UserItem> result = new PromotionComputingCenterService().OrderRecalculatePrice(promotion);

            List<UserItem> datas = result.Datas.Count > 0 ? result.Datas : promotion.OldDatas;
            List<UserItem> deal = datas.FindAll(d => d.SpecType == "G0" && d.SpecSheet == "XY1");
            Assert.Equal(dealQty, deal.Sum(d => d.item_qty));
            Assert.Equal(decimal.Parse(dealAmt), deal.Sum(d => d.sale_amt));
            Assert.Equal(qty, datas.Sum(d => d.item_qty));
            Assert.Equal(decimal.Parse(total), datas.Sum(d => d.sale_amt));
        }

        /// <summary>
        /// Runs a "spend 20 on item 1" promotion that gives what giveType says: "0" a unit of item 2,
        /// "1" 5 off.
        /// </summary>
        private static PromotionComputingCenter<UserItem> SpendGift(string giveType, params UserItem[] lines)
        {
            var gift = new BizSaleMoreModel { sheet_no = "M1", clsbrand_flag = "0", CombineItem = new List<string> { "1" }, moreValue = 20, SelQty = 1, give_type = 1,
                giftList = new List<pos_specresult_give> { new pos_specresult_give { gGive_type = giveType, gGive_Itemid = 2, gGive_amtqty = giveType == "0" ? 1 : 5 } } };
            var promotion = new PromotionComputingCenter<UserItem>
            {
                OldDatas = lines.ToList(),
                SpecGiveResult = new SpecGiveResult(),
                SpecAGiveAResult = new SpecGiveResult(),
                SaleMoreAddList = new List<BizSaleMoreModel> { gift },
                SpecXYs = new List<PosSpecX_Y> { new PosSpecX_Y { sheet_no = "XY0", clsbrand_flag = "0", clsbrand_no = "9", x_amt = 10, y_qty = 3 } },
                PosSpecMorePQs = new List<PosSpecMorePQ>(),
            };
            return new PromotionComputingCenterService().OrderRecalculatePrice(promotion);
        }

        /// <summary>
        /// "Spend 20 on item 1, get item 2 free" with a gifted unit of item 1 before the paid
        /// ones: the paid units stay on a paid line, not on the gift line.
        /// </summary>
        [Fact]
        public void OrderRecalculatePrice_KeepsPaidUnitsOffAnEarlierGiftLine()
        {
            UserItem given = new UserItem(UserItem.Style.Sale, Item(1)) { item_qty = 1, GUID = "L1", SpecType = "", is_Give = true };
            UserItem paid = new UserItem(UserItem.Style.Sale, Item(1)) { item_qty = 2, sale_prc = 10, sale_amt = 20, GUID = "L2", SpecType = "" };
            UserItem other = new UserItem(UserItem.Style.Sale, Item(2)) { item_qty = 1, sale_prc = 10, sale_amt = 10, GUID = "L3", SpecType = "" };

            List<UserItem> datas = SpendGift("0", given, paid, other).Datas;

            List<UserItem> paidLines = datas.FindAll(d => d.itemInfo.item_id == 1 && !d.is_Give);
            Assert.Equal(2, paidLines.Sum(d => d.item_qty));
            Assert.Equal(20, paidLines.Sum(d => d.sale_amt));
            Assert.True(datas.Find(d => d.itemInfo.item_id == 2).is_Give);
        }

        /// <summary>
        /// A scanned-amount line of 3 units for 15 counts 15 toward "spend 20, 5 off": no discount,
        /// and the line keeps its scanned amount.
        /// </summary>
        [Fact]
        public void OrderRecalculatePrice_CountsAScannedAmountLineOnce()
        {
            UserItem scanned = new UserItem(UserItem.Style.Sale, Item(1)) { item_qty = 3, sale_prc = 6, sale_amt = 15, IsScanAmt = true, GUID = "L1", SpecType = "" };

            List<UserItem> datas = SpendGift("1", scanned).Datas;

            Assert.Equal(15, datas.Sum(d => d.sale_amt));
        }
    }
}
