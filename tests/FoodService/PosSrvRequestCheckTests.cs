using MILELOR.Food.Model;
using MILELOR.Food.POSSrv;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodService
{
    /// <summary>
    /// The app entry of the Food POS server (063 PosSrv.IOSAndroidRequest): a few actions answer
    /// without the request check, every other one is answered only after its md5 check passes.
    /// </summary>
    public class PosSrvRequestCheckTests
    {
        private const string Key = "12345678abc";

        [Theory]
        [InlineData("Test", "none", "测试连接成功!")]
        [InlineData("nosuchaction", "valid", "接口未实现！")]
        [InlineData("getgrant", "wrong md5", "1003")]
        [InlineData("getgrant", "no key", "1012")]
        public void IOSAndroidRequest_ChecksTheRequestUnlessTheActionIsExempt(string action, string request, string expected)
        {
            string json = null, md5 = null, key = null;
            if (request != "none")
            {
                json = IOEDString.Request("{\"softid\":1}", Key.Substring(0, 8));
                md5 = HashEncode.GetMD5(json);
                key = Key;
                if (request == "wrong md5") md5 = HashEncode.GetMD5(json + "x");
                if (request == "no key") key = string.Empty;
            }

            string result = new PosSrv().IOSAndroidRequest(json, md5, key, action);

            if (request == "wrong md5" || request == "no key")
            {
                BizResult br = JsonHelp.ToObject<BizResult>(result);
                Assert.False(br.bResult);
                Assert.Equal(expected, br.sErrCode);
            }
            else
            {
                Assert.Equal(expected, result);
            }
        }
    }
}
