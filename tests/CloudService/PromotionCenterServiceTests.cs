using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.Service.Calculation;
using Xunit;

namespace BackEnd.Tests.CloudService
{
    /// <summary>
    /// 056's PromotionCenterService pricing one sale line against the promotions already loaded
    /// (which ones apply to the line, and the price each gives).
    /// </summary>
    [Collection("PosData")]
    public class PromotionCenterServiceTests
    {
        public PromotionCenterServiceTests()
        {
            StaticDelegate._GetCacheService = sysid => "";
        }

        [Theory]
        // PS rate on the original price; a fixed price per unit A scaled for unit B.
        [InlineData("PS", "1", "0.8", 1, "A", "A", "*", 0, "1111111", "40", "01")]
        [InlineData("PS", "0", "2", 1, "A", "B", "*", 0, "1111111", "24", "00")]
        // PS records an equal price, PV needs a lower one.
        [InlineData("PS", "1", "1", 1, "A", "A", "*", 0, "1111111", "50", "01")]
        [InlineData("PV", "1", "1", 1, "A", "A", "*", 0, "1111111", "50", "")]
        [InlineData("PV", "1", "0.9", -1, "A", "A", "*", 0, "1111111", "45", "11")]
        // Not for this line: another item, ended yesterday, no weekday, unit B promotion on a unit A
        // line, a member type without a member, an item that takes no discount.
        [InlineData("PS", "1", "0.8", 99, "A", "A", "*", 0, "1111111", "50", "")]
        [InlineData("PS", "1", "0.8", 1, "A", "A", "*", -1, "1111111", "50", "")]
        [InlineData("PS", "1", "0.8", 1, "A", "A", "*", 0, "0000000", "50", "")]
        [InlineData("PS", "1", "0.8", 1, "B", "A", "*", 0, "1111111", "50", "")]
        [InlineData("PS", "1", "0.8", 1, "A", "A", "V1", 0, "1111111", "50", "")]
        [InlineData("PS", "1", "0.8", 1, "A", "A", "*", 0, "1111111", "50", "", "0")]
        // The line alone, with no list of the order's lines.
        [InlineData("PS", "1", "0.8", 1, "A", "A", "*", 0, "1111111", "40", "01", "1", false)]
        public void SingleItemTakesTheMatchingPromotion(string sheetType, string prcZk, string rate, int itemId,
            string promoUnit, string lineUnit, string vipType, int endInDays, string weekStr, string price, string specialType, string zkFlag = "1", bool withLines = true)
        {
            var item = new bi_item { item_id = 1, sale_prc = 50, big_saleprc = 30, unit_factor = 12, unit_type = lineUnit, zk_flag = zkFlag, cls_no = "0101", itemcs_flag = "0" };
            var line = new OrderItemControl { bi_T_Item_Info = item };
            line.Price = lineUnit == "B" ? 30 : 50;
            var spec = new pos_specresult
            {
                sheet_no = "S1",
                sheet_type = sheetType,
                prc_zk = prcZk,
                prc_zkrate = decimal.Parse(rate),
                item_id = itemId,
                unit_type = promoUnit,
                vip_type = vipType,
                start_date = DateTime.Now.AddDays(-3),
                end_date = DateTime.Now.AddDays(endInDays),
                week_str = weekStr,
            };
            var center = new PromotionCenter
            {
                PromotionOperType = EnumPromotionOperType.SingleItemPriceCalculation,
                PrimaryData = withLines ? new List<OrderItemControl>() : null,
                OrderItem = line,
                SpecialResults = new List<pos_specresult> { spec },
            };

            new PromotionCenterService().OrderRecalculatePrice(center);

            Assert.Equal(decimal.Parse(price), line.Price);
            Assert.Equal(specialType, line.SpecialType);
        }

        /// <summary>
        /// A full-quantity (ME) price on every 5th piece: a line of 15 gives it to 3 pieces.
        /// </summary>
        [Fact]
        public void FullQuantityPriceGoesToEveryBatch()
        {
            var line = new OrderItemControl { bi_T_Item_Info = new bi_item { item_id = 1, sale_prc = 50, unit_type = "A", zk_flag = "1", cls_no = "0101", itemcs_flag = "0" } };
            line.Price = 50;
            line.Num = 15;
            var spec = new pos_specresult { sheet_no = "S1", sheet_type = "ME", prc_zk = "0", prc_zkrate = 10, sel_qty = 5, item_id = 1, unit_type = "A", vip_type = "*" };
            var center = new PromotionCenter
            {
                PromotionOperType = EnumPromotionOperType.ItemsPriceCalculation,
                PrimaryData = new List<OrderItemControl> { line },
                SpecialResults = new List<pos_specresult> { spec },
            };

            new PromotionCenterService().OrderRecalculatePrice(center);

            Assert.Equal(3m, center.PrimaryData.FindAll(x => x.Price == 10).Sum(x => x.Num));
        }
    }
}
