using MILELOR.Cloud.Service.CacheParam;
using MILELOR.Cloud.Service.Currency;
using Xunit;

namespace BackEnd.Tests.CloudService
{
    /// <summary>
    /// 056's BizCommon.FormatPrice: the decimals come from the cached system value "price_length".
    /// </summary>
    public class BizCommonFormatPriceTests
    {
        [Theory]
        [InlineData("0", "12")]
        [InlineData("1", "12.3")]
        [InlineData("2", "12.35")]
        [InlineData("3", "12.345")]
        [InlineData("4", "12.3450")]
        [InlineData("5", "12.34500")]
        public void PriceLengthPicksTheDecimals(string priceLength, string expected)
        {
            CacheParamService.AddCacheSet("price_length", priceLength);

            Assert.Equal(expected, BizCommon.FormatPrice(12.345m));
        }
    }
}
