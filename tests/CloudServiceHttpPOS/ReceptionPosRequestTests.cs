using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using MILELOR.Cloud.ServiceHttpPOS;
using MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.Clothing.Item;
using MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.Deal;
using MILELOR.Cloud.ServiceHttpPOS.ReceptionPosService.Gift;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Clothing.Item.DTO_ClothingStock;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests.CloudServiceHttpPOS
{
    /// <summary>
    /// The requests that 015's reception clients send through HttpPosService and how the reply is
    /// read, against listeners standing in for the reception service and the token service (the
    /// addresses are pointed at free ports so that the Food service tests on 8777 run alongside).
    /// </summary>
    [Collection("Reception service")]
    public class ReceptionPosRequestTests : IDisposable
    {
        private class Captured
        {
            public string Method, Path, Body, Authorization;
        }

        private const string ServiceUrl = "http://127.0.0.1:8797/";
        private const string TokenUrl = "http://127.0.0.1:8798/Authentication/GetTokenHS";
        private readonly HttpListener service = new HttpListener();
        private readonly HttpListener token = new HttpListener();

        public ReceptionPosRequestTests()
        {
            SetUrl("ReceptionWebApiUrl", ServiceUrl);
            SetUrl("TokenWebApiUrl", TokenUrl);
            service.Prefixes.Add(ServiceUrl);
            service.Start();
            token.Prefixes.Add("http://127.0.0.1:8798/");
            token.Start();
        }

        public void Dispose()
        {
            service.Close();
            token.Close();
            HttpPosService.Token = string.Empty;
        }

        private static void SetUrl(string field, string url)
        {
            typeof(HttpPosService).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, url);
        }

        private static Task<Captured> ServeOnce(HttpListener listener, int status, string reply)
        {
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                var c = new Captured
                {
                    Method = ctx.Request.HttpMethod,
                    Path = ctx.Request.Url.AbsolutePath,
                    Authorization = ctx.Request.Headers["Authorization"],
                };
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    c.Body = r.ReadToEnd();
                ctx.Response.StatusCode = status;
                byte[] b = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentLength64 = b.Length;
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
                return c;
            });
        }

        /// <summary>
        /// Each client posts its DTO as JSON to its own route with the bearer token and hands back
        /// the service's wrapped reply.
        /// </summary>
        [Theory]
        [InlineData("GiftIssue", "/Gift/Gift/GiftIssue", "true")]
        [InlineData("GetDeals", "/Deal/Deal/GetDeals", "[{\"deal_no\":\"D1\"}]")]
        [InlineData("GetItemStockQty", "/Item/ClothingStock/GetItemStockQty", "2.5")]
        public async Task ClientPostsDtoToItsRoute(string call, string path, string data)
        {
            HttpPosService.Token = "tok";
            Task<Captured> served = ServeOnce(service, 200, "{\"IsSuccess\":true,\"ErrCode\":\"0\",\"ErrMsg\":\"\",\"Data\":" + data + "}");

            object reply;
            bool ok;
            switch (call)
            {
                case "GiftIssue":
                    var g = new GiftPos().GiftIssue(new GiftIssueDto { softid = 7, vip_no = "V9" });
                    ok = g.IsSuccess; reply = g.Data;
                    break;
                case "GetDeals":
                    var d = new DealPos().GetDeals(new DealDto { deal_no = "D1" });
                    ok = d.IsSuccess; reply = d.Data[0].deal_no;
                    break;
                default:
                    var s = new ClothingStockPos().GetItemStockQty(new ClothingItemStockQtyDto { softid = 7, item_id = 42 });
                    ok = s.IsSuccess; reply = s.Data;
                    break;
            }
            Captured c = await served;

            Assert.True(ok);
            Assert.Equal("POST", c.Method);
            Assert.Equal(path, c.Path);
            Assert.Equal("Bearer tok", c.Authorization);
            JObject body = JObject.Parse(c.Body);
            switch (call)
            {
                case "GiftIssue":
                    Assert.Equal("V9", (string)body["vip_no"]);
                    Assert.Equal(true, reply);
                    break;
                case "GetDeals":
                    Assert.Equal("D1", (string)body["deal_no"]);
                    Assert.Equal("D1", reply);
                    break;
                default:
                    Assert.Equal(42, (int)body["item_id"]);
                    Assert.Equal(2.5m, reply);
                    break;
            }
        }

        /// <summary>
        /// A 401 drops the token, fetches a new one and sends the request again with it.
        /// </summary>
        [Fact]
        public async Task UnauthorizedRefetchesTokenAndRetries()
        {
            HttpPosService.Token = "old";
            Task<Captured> first = ServeOnce(service, 401, "");
            Task<Captured> tokenCall = ServeOnce(token, 200, "{\"data\":\"new\"}");
            Task<Captured> second = first.ContinueWith(t => ServeOnce(service, 200, "{\"IsSuccess\":true,\"Data\":true}").Result);

            var result = await Task.Run(() => new GiftPos().GiftSale(new GiftSaleDto()));

            Assert.True(result.IsSuccess);
            Assert.Equal("Bearer old", (await first).Authorization);
            Assert.Equal("/Authentication/GetTokenHS", (await tokenCall).Path);
            Assert.Equal("Bearer new", (await second).Authorization);
            Assert.Equal("new", HttpPosService.Token);
        }

        /// <summary>
        /// Without a token and with no token service answering, nothing is sent and the reply says
        /// the token could not be had.
        /// </summary>
        [Fact]
        public void NoTokenSendsNothing()
        {
            HttpPosService.Token = string.Empty;
            token.Close();

            var result = new GiftPos().GetGiftInfos(new GiftDto());

            Assert.False(result.IsSuccess);
            Assert.Equal("获取Token失败!", result.ErrMsg);
        }
    }
}
