using MILELOR.Food.Tools.BLL;
using MILELOR.Utility.BWSimpleCache;
using Xunit;

namespace BackEnd.Tests.FoodToolsBLL
{
    public class BizSystemTests
    {
        [Theory]
        // "null" marks a setting the server had no value for: it answers empty without asking again.
        [InlineData("T_SYS_NONE", "null", "")]
        [InlineData("T_SYS_SET", "2", "2")]
        public void GetValue_answers_from_the_cache_before_asking_the_server(string sysId, string cached, string expected)
        {
            DataCache.SetCache("BizSystem.GetValue" + sysId, cached);

            Assert.Equal(expected, BizSystem.GetValue(sysId));
        }

        [Fact]
        public void Cloud_pay_authorisation_refuses_without_a_grant_file()
        {
            Assert.False(BizSystem.IsAuthOperToCloudPay());
        }
    }
}
