using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MILELOR.Food.POS.Pay;
using MILELOR.Food.POS.Pay.CaiYang;
using Newtonsoft.Json;
using Xunit;

namespace BackEnd.Tests.FoodPay
{
    public class CaiYangPayTests
    {
        private const string AppKey = "0123456789abcdef";

        // Expected values come from `openssl enc -des-ede -K <hex key> -nosalt -base64`
        // (two-key triple DES, ECB, PKCS padding).
        [Theory]
        [InlineData("{\"storeCode\":\"S01\",\"PayAmount\":12.5}", "cVN7Let9Dx47h6+2zvsyosC2k5vZd0Fe4A8Kr7+/OfJ9N9K3dp23cA==")]
        [InlineData("门店", "feb++6sJHik=")]
        public void Request_text_is_3des_ecb_encrypted_with_the_utf8_app_key_and_decrypts_back(string plain, string expected)
        {
            string encrypted = DemoApiTools.Func_3DES_Encryption(plain, AppKey);

            Assert.Equal(expected, encrypted);
            Assert.Equal(plain, DemoApiTools.Func_3DES_Decrypt(encrypted, AppKey));
        }

        [Fact]
        public void FuncCallResult_posts_the_app_id_with_the_encrypted_request_and_decrypts_EncResponseText()
        {
            int port;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/";
            string requestJson = "{\"storeCode\":\"S01\",\"CustomerOrderNo\":\"u-1\",\"PayAmount\":12.5}";
            string replyJson = "{\"Result\":\"1\",\"Msg\":\"已支付\"}";
            string postedBody = null;

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        postedBody = reader.ReadToEnd();
                    string reply = JsonConvert.SerializeObject(new Dictionary<string, string>
                    {
                        { "EncResponseText", DemoApiTools.Func_3DES_Encryption(replyJson, AppKey) }
                    });
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                });

                string result = DemoApiTools.FuncCallResult(url, requestJson, "APP-7", AppKey);
                server.Wait(5000);

                Assert.Equal(replyJson, result);
            }

            // The envelope carries the app id in clear and the request only in its encrypted form.
            List<string> values = JsonConvert.DeserializeObject<Dictionary<string, string>>(postedBody).Values.ToList();
            Assert.Equal(2, values.Count);
            Assert.Contains("APP-7", values);
            Assert.DoesNotContain(requestJson, values);
            Assert.Equal(requestJson, DemoApiTools.Func_3DES_Decrypt(values.Single(v => v != "APP-7"), AppKey));
        }

        [Theory]
        [InlineData("", "S01", "00-11", "key", "u-1", "NO1", 1, "AppId 不能为空")]
        [InlineData("APP", "", "00-11", "key", "u-1", "NO1", 1, "storeCode 不能为空")]
        [InlineData("APP", "S01", "", "key", "u-1", "NO1", 1, "macAddr 不能为空")]
        [InlineData("APP", "S01", "00-11", "", "u-1", "NO1", 1, "AppKey 不能为空")]
        [InlineData("APP", "S01", "00-11", "key", "", "NO1", 1, "uid 唯一标示不能为空")]
        [InlineData("APP", "S01", "00-11", "key", "u-1", "", 1, "单号 不能为空")]
        [InlineData("APP", "S01", "00-11", "key", "u-1", "NO1", 0, "金额 不能为负数")]
        public void GetPayResult_refuses_an_incomplete_request_before_calling_the_channel(
            string appId, string storeCode, string mac, string appKey, string uid, string orderNo, int amount, string expectedMsg)
        {
            var config = new CYPayConfig
            {
                AppId = appId, storeCode = storeCode, macAddr = mac, AppKey = appKey,
                uid = uid, orderNo = orderNo, amount = amount, payType = CYPayType.CYBarCode
            };

            PayResult result = new CYPayApi(config).GetPayResult(config);

            Assert.False(result.status);
            Assert.Equal(expectedMsg, result.msg);
        }

        [Theory]
        [InlineData("{\"Result\":\"1\",\"Msg\":{\"OrderNo\":\"7\"},\"MsgCode\":0}", "{\"Result\":\"1\",\"Msg\":\"\",\"MsgCode\":0}")]
        [InlineData("  ", "")]
        public void GetJsonSub_blanks_the_nested_object_the_channel_returns_unquoted(string reply, string expected)
        {
            Assert.Equal(expected, new CYBarCodePay().GetJsonSub(reply));
        }
    }
}
