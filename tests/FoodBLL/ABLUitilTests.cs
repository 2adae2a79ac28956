using System.Linq;
using MILELOR.Food.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodBLL
{
    /// <summary>
    /// The JSON request check of the Food server (040 BLUitil.ChkRequestData): the sender encrypts
    /// the body with IOEDString.Request and hashes that text with HashEncode.GetMD5.
    /// </summary>
    public class ABLUitilTests
    {
        private const string Key = "12345678abc";

        /// <summary>
        /// A body whose encrypted text holds a '+', so the URL-safe form ('-') differs from it.
        /// </summary>
        private static string Body(out string encrypted)
        {
            for (int i = 0; ; i++)
            {
                string body = "{\"softid\":1,\"n\":" + i + "}";
                encrypted = IOEDString.Request(body, Key.Substring(0, 8));
                if (encrypted.Contains("+")) return body;
            }
        }

        /// <summary>
        /// The hash of the sent text passes, also when the text comes in URL-safe form, and the
        /// decrypted body is handed back.
        /// </summary>
        [Fact]
        public void ChkRequestData_AcceptsMatchingMd5AndReturnsBody()
        {
            string body = Body(out string encrypted);
            string md5 = HashEncode.GetMD5(encrypted);

            BizResult plain = BLUitil.ChkRequestData(encrypted, md5, Key);
            BizResult urlSafe = BLUitil.ChkRequestData(encrypted.Replace('+', '-'), md5, Key);

            Assert.True(plain.bResult);
            Assert.Equal(body, plain.oResult);
            Assert.True(urlSafe.bResult);
            Assert.Equal(body, urlSafe.oResult);
        }

        [Theory]
        [InlineData("wrong md5", ErrorCode.POS_MD5_ERROR)]
        [InlineData("no key", ErrorCode.POS_SKEY_ERROR)]
        public void ChkRequestData_RefusesTamperedOrIncompleteRequest(string fault, ErrorCode expected)
        {
            Body(out string encrypted);
            string md5 = HashEncode.GetMD5(encrypted);
            string key = Key;
            if (fault == "wrong md5") md5 = new string(md5.Reverse().ToArray());
            if (fault == "no key") key = string.Empty;

            BizResult result = BLUitil.ChkRequestData(encrypted, md5, key);

            Assert.False(result.bResult);
            Assert.Equal(((int)expected).ToString(), result.sErrCode);
        }
    }
}
