using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Cloud.POS.Model.Static;
using Xunit;

namespace BackEnd.Tests.CloudModel
{
    /// <summary>EnumHelper.GetEnumDesc reads the Description attribute of an enum member.</summary>
    public class EnumDescTests
    {
        [Theory]
        [InlineData(ErrorCode.Ok, "正确")]
        [InlineData(AuthType.PosSale, "前台收银")]
        [InlineData(PosTrade.Farm, "Farm")]
        [InlineData(AuthType.打开钱箱, "开钱箱")]
        public void GetEnumDesc_IsTheDescriptionOrElseTheName(System.Enum value, string expected)
        {
            Assert.Equal(expected, EnumHelper.GetEnumDesc(value));
        }
    }

    /// <summary>CommonStatic rounds quantities and prices to the configured number of places.</summary>
    public class CommonStaticFormatTests
    {
        [Theory]
        [InlineData(1.235, false, 1.24)]
        [InlineData(-1.235, false, -1.24)]
        [InlineData(1.2345, true, 1.235)]
        public void FormatNum_WeighedItemsUseTheWeightPlaces(double num, bool isWeightItem, double expected)
        {
            decimal old = CommonStatic.ClientWeightQtyNum;
            CommonStatic.ClientWeightQtyNum = 3;
            try
            {
                Assert.Equal((decimal)expected, ((decimal)num).FormatNum(isWeightItem));
            }
            finally
            {
                CommonStatic.ClientWeightQtyNum = old;
            }
        }

        [Fact]
        public void FormatPrice_RoundsToTheBackItemPricePlaces()
        {
            Assert.Equal(10.00m, 9.995m.FormatPrice());
        }
    }

    /// <summary>OrderItemControl.Price and Num follow the gift, discount and return flags.</summary>
    public class OrderItemControlTests
    {
        [Theory]
        [InlineData(false, 0, false, 12.50)]
        [InlineData(true, 0, false, 0)]
        [InlineData(false, 0.85, false, 10.63)]
        [InlineData(false, 0, true, 8.80)]
        public void Price_FollowsGiftWholeOrderDiscountAndResultGive(bool give, double discount, bool resultGive, double expected)
        {
            var line = new OrderItemControl
            {
                _Price = 12.50m,
                Give = give,
                WholeOrderDiscount = (decimal)discount,
                IsResultGive = resultGive,
                MarkUpPrice = 8.80m
            };
            Assert.Equal((decimal)expected, line.Price);
        }

        [Fact]
        public void Num_OfAReturnIsAlwaysNegative()
        {
            var line = new OrderItemControl { ReturnGoods = true };
            line.Num = 2;
            Assert.Equal(-2m, line.Num);
        }
    }
}
