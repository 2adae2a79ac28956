using System.Reflection;
using MILELOR.Cloud.POS.Pay.WPay;
using Xunit;

namespace BackEnd.Tests.CloudPay
{
    public class BwPayTests
    {
        /// <summary>
        /// The order key of a scanned payment: five random digits, then their first two digits plus
        /// the amount's digit count padded right to three characters, then random*5168206+amount+8128
        /// (int arithmetic, wrapping).
        /// </summary>
        [Theory]
        [InlineData(1)]
        [InlineData(1000)]
        [InlineData(12345678)]
        public void GetMoneyEncryption_BuildsTheAmountCheckKey(int amount)
        {
            MethodInfo method = typeof(BwPay).GetMethod("GetMoneyEncryption", BindingFlags.Instance | BindingFlags.NonPublic);

            string key = (string)method.Invoke(new BwPay(), new object[] { amount });

            int random = int.Parse(key.Substring(0, 5));
            Assert.InRange(random, 10000, 99998);
            string middle = (amount.ToString().Length + random / 1000).ToString().PadRight(3, '0');
            Assert.Equal(middle, key.Substring(5, 3));
            Assert.Equal(unchecked(random * 5168206 + amount + 8128).ToString(), key.Substring(8));
        }

        /// <summary>
        /// The signature checks fail when the checked DLL (or the checker) is not there.
        /// </summary>
        [Fact]
        public void CheckTrustDLL_FailsWithoutTheCheckedFiles()
        {
            CheckTrustDLL check = new CheckTrustDLL();

            Assert.False(check.IsTrust());
            Assert.False(check.IsBWTrustLib());
        }
    }
}
