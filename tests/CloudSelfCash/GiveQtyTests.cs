using MILELOR.Cloud.POS.SelfCash;
using Xunit;

namespace BackEnd.Tests.CloudSelfCash
{
    /// <summary>
    /// Self-checkout "整数赠送" (whole-number give): a third of the quantity is given, its
    /// fraction dropped up to .5, made a half above that and a whole item above .7.
    /// </summary>
    public class GiveQtyTests
    {
        [Theory]
        [InlineData(3, 1)]
        [InlineData(4.5, 1)]
        [InlineData(8, 2.5)]
        [InlineData(2.4, 1)]
        public void GiveQty_ThirdRoundedToWholeOrHalf(double allQty, double expected)
        {
            Assert.Equal((decimal)expected, FrmCommon.GetGiveQty((decimal)allQty));
        }
    }
}
