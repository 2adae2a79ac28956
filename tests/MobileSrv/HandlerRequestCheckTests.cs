using System.IO;
using System.Web;
using MILELOR.Cloud.Services;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.Srv;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.MobileSrv
{
    /// <summary>
    /// The request check of the mobile and cloud handlers (020): the md5 of the posted json (its "-"
    /// read as "+") must match, and the json is DES-decrypted with the key's first 8 characters.
    /// A request that passes reaches the action switch (an unknown action answers its own error).
    /// </summary>
    public class HandlerRequestCheckTests
    {
        private const string Key = "12345678abc";

        [Theory]
        // BLUitils.ChkRequestData, then the uploaded envelope's upInfo
        [InlineData("UpPosSaleInfo", "good", "8051", "上传单据接口提醒接口命令错误1")]
        [InlineData("UpPosSaleInfo", "tampered", "", "8026")]
        [InlineData("UpPosSaleInfo", "other key", "", "传入数据为空")]
        // BLUitils.ChkRequestData, a refused check answered with the check's own result (its code is
        // the ErrorCode's name, and a code with two names may give either, so only its text is read)
        [InlineData("CashierGift", "good", "8019", "统一收银-礼券接口提醒接口命令错误")]
        [InlineData("CashierGift", "tampered", null, "MD5检验码错误")]
        [InlineData("CashierGift", "no key", null, "用户验证错误请求数据不完整")]
        // the handler's own md5 check
        [InlineData("CashierSiteAuth", "good", "8030", "统一收银-单据接口提醒接口命令错误1")]
        [InlineData("CashierSiteAuth", "tampered", "8012", "MD5验证错误")]
        public void ProcessRequest_RefusesATamperedRequestAndAcceptsAGoodOne(string handler, string request, string errCode, string errMsg)
        {
            string data = handler == "UpPosSaleInfo" ? "{\"upInfo\":\"nosuch\",\"updata\":\"[]\"}" : "{\"branch_no\":\"0001\"}";
            string cipher = Encrypt(data, request == "other key" ? "87654321" : Key);
            string json = cipher.Replace('+', '-');
            string md5 = HashEncode.GetMD5(request == "tampered" ? cipher + "x" : cipher);
            string key = request == "no key" ? string.Empty : Key;

            IHttpHandler h = handler == "UpPosSaleInfo" ? new UpPosSaleInfo()
                : handler == "CashierGift" ? (IHttpHandler)new CashierGift() : new CashierSiteAuth();
            Result r = JsonHelp.ToObject<Result>(Run(h, "nosuch", json, md5, key));

            Assert.False(r.bResult);
            Assert.Equal(errMsg, r.errMsg);
            if (errCode != null)
                Assert.Equal(errCode, r.sErrCode);
        }

        /// <summary>
        /// The sender's cipher text, padded until it holds a "+" so that the "-" form is exercised.
        /// </summary>
        private static string Encrypt(string data, string key)
        {
            string cipher = IOEDString.Request(data, key.Substring(0, 8));
            while (cipher.IndexOf('+') < 0)
            {
                data += " ";
                cipher = IOEDString.Request(data, key.Substring(0, 8));
            }
            return cipher;
        }

        private static string Run(IHttpHandler handler, string action, string json, string md5, string key)
        {
            string query = "action=" + HttpUtility.UrlEncode(action) + "&json=" + HttpUtility.UrlEncode(json)
                + "&md5=" + HttpUtility.UrlEncode(md5) + "&key=" + HttpUtility.UrlEncode(key);
            StringWriter output = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("h.ashx", "http://localhost/h.ashx", query), new HttpResponse(output));
            handler.ProcessRequest(context);
            return output.ToString();
        }
    }
}
