using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using MILELOR.Mobile.BLL;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.MobileSrv
{
    /// <summary>
    /// 020's site as the README serves it: the part's folder (config.xml, one .ashx markup line per handler, the
    /// build in bin) run by fastcgi-mono-server4 behind nginx at 127.0.0.1:8080 (its nginx.conf; Debian's xsp4
    /// does not start with this Mono).
    /// </summary>
    public sealed class MobileSite : IDisposable
    {
        public const string Url = "http://127.0.0.1:8080/";
        private readonly Process fastcgi, nginx;

        public MobileSite()
        {
            string site = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "020_MILELOR"));
            fastcgi = Start("fastcgi-mono-server4", "--applications=/:" + site + " --socket=unix:/tmp/MILELOR.Mobile.Srv.sock", site);
            nginx = Start("nginx", "-p " + site + " -c nginx.conf -e stderr", site);
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    using (WebClient wc = new WebClient()) wc.DownloadString(Url + "UpPosSaleInfo.ashx");
                    return;
                }
                catch (WebException)
                {
                    // nginx not listening yet, or 502 until the FastCGI server has opened its socket
                    Thread.Sleep(500);
                }
            }
            throw new InvalidOperationException("the site did not answer");
        }

        private static Process Start(string program, string args, string dir)
        {
            ProcessStartInfo psi = new ProcessStartInfo(program, args) { WorkingDirectory = dir, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        public void Dispose()
        {
            foreach (Process p in new[] { nginx, fastcgi })
            {
                p.Kill();
                p.WaitForExit(10000);
            }
        }
    }

    /// <summary>
    /// The request check of the mobile and cloud handlers (020) through their site, posted as 006's own client
    /// (BLUitils.UpDataYD) posts: the md5 of the posted json (its "-" read as "+") must match, and the json is
    /// DES-decrypted with the key's first 8 characters. A request that passes reaches the action switch and its 006
    /// BLL; one that fails gets the handler's refusal.
    /// </summary>
    public class HandlerRequestCheckTests : IClassFixture<MobileSite>
    {
        private const string Key = "12345678abc";

        [Theory]
        // BLUitils.ChkRequestData, then the uploaded envelope's upInfo
        [InlineData("UpPosSaleInfo", "nosuch", "good", "8051", "上传单据接口提醒接口命令错误1")]
        [InlineData("UpPosSaleInfo", "nosuch", "tampered", "", "8026")]
        [InlineData("UpPosSaleInfo", "nosuch", "other key", "", "传入数据为空")]
        // BLUitils.ChkRequestData, a refused check answered with the check's own result (its code is
        // the ErrorCode's name, and a code with two names may give either, so only its text is read)
        [InlineData("CashierGift", "nosuch", "good", "8019", "统一收银-礼券接口提醒接口命令错误")]
        [InlineData("CashierGift", "nosuch", "tampered", null, "MD5检验码错误")]
        [InlineData("CashierGift", "nosuch", "no key", null, "用户验证错误请求数据不完整")]
        // the handler's own md5 check
        [InlineData("CashierSiteAuth", "nosuch", "good", "8030", "统一收银-单据接口提醒接口命令错误1")]
        [InlineData("CashierSiteAuth", "nosuch", "tampered", "8012", "MD5验证错误")]
        // a checked request reaches the edition's BLL (V10SY, from the database name in config.xml), whose SQL
        // Server call through DbHelperSQL (config.xml's connection) fails here and is answered as a database error
        [InlineData("CashierService", "seltj", "good", "2001", "数据库链接操作异常")]
        [InlineData("CashierService", "seltj", "tampered", null, "MD5检验码错误")]
        // an unknown action is answered, not left as an empty reply
        [InlineData("UpFile", "nosuch", "good", "8021", "下载接口，请传入正确接口字段")]
        // an upper-case action reaches its own prefix's commands
        [InlineData("PosOrderInfo", "QT_NOSUCH", "good", "8019", "前台单据接口提醒接口命令错误1")]
        public void Handler_RefusesATamperedRequestAndPassesAGoodOne(string handler, string action, string request, string errCode, string errMsg)
        {
            string data = handler == "UpPosSaleInfo" ? "{\"upInfo\":\"nosuch\",\"updata\":\"[]\"}"
                : handler == "CashierService" ? "{\"softid\":-2,\"branch_no\":\"0001\",\"item_no\":\"1\"}" : "{\"branch_no\":\"0001\"}";
            string cipher = Encrypt(data, request == "other key" ? "87654321" : Key);
            string md5 = HashEncode.GetMD5(request == "tampered" ? cipher + "x" : cipher);
            string key = request == "no key" ? string.Empty : Key;

            Result r = BLUitils.UpDataYD(MobileSite.Url + handler + ".ashx", cipher.Replace('+', '-'), md5, key, action);

            Assert.False(r.bResult);
            Assert.Equal(errMsg, r.errMsg);
            if (errCode != null)
                Assert.Equal(errCode, r.sErrCode);
        }

        /// <summary>
        /// A checked request whose 006 BLL throws (UpAuth's selopertylt: the edition's SQL Server query fails here) is
        /// answered with the exception's message, not with its stack trace, which names the server's own code.
        /// </summary>
        [Fact]
        public void Handler_AnswersAFailureWithoutItsStackTrace()
        {
            string cipher = Encrypt("{\"softid\":-2}", Key);

            Result r = BLUitils.UpDataYD(MobileSite.Url + "UpAuth.ashx", cipher.Replace('+', '-'), HashEncode.GetMD5(cipher), Key, "selopertylt");

            Assert.Equal(((int)ErrorCode.NORMAL_ERROR).ToString(), r.errMsg);
            Assert.DoesNotContain("BLAuthorityManagement", r.sErrCodeMsg);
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
    }
}
