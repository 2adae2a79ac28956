using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>The requests Post.UpData, Post.UpDataGoods and Post.Http build, against a local listener.</summary>
    public class PostTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string baseUrl;

        public PostTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(baseUrl);
            listener.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private Task<string[]> ServeOnce(string reply)
        {
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                string body;
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = r.ReadToEnd();
                string[] got = { ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, ctx.Request.ContentType, body };
                byte[] b = Encoding.UTF8.GetBytes(reply);
                ctx.Response.ContentLength64 = b.Length;
                ctx.Response.OutputStream.Write(b, 0, b.Length);
                ctx.Response.Close();
                return got;
            });
        }

        [Theory]
        [InlineData("UpData", "application/x-www-form-urlencoded", "action=login&encode=eyJhIjoi5LitIn0%2B%2F%3D&md=ab12")]
        [InlineData("UpDataGoods", "application/json;charset=utf-8", "{\"securityCode\":\"k+1\",\"barcode\":\"690中\",\"cityNo\":\"021\"}")]
        [InlineData("Http", "application/json;charset=utf-8", "{\"a\":\"中文\"}")]
        public async Task Members_PostTheirBodyToTheGivenUrlAndReturnTheUtf8Reply(string member, string contentType, string expectedBody)
        {
            var served = ServeOnce("{\"bResult\":true,\"errMsg\":\"成功\"}");
            string url = baseUrl + "svc/login.ashx";
            string err = string.Empty;
            string res;
            if (member == "UpData")
                res = Post.UpData(url, "eyJhIjoi5LitIn0+/=", "ab12", "login");
            else if (member == "UpDataGoods")
                res = Post.UpDataGoods(url, "690中", "k+1", "021");
            else
                res = new Post().Http("{\"a\":\"中文\"}", url, ref err);
            string[] got = await served;

            Assert.Equal("{\"bResult\":true,\"errMsg\":\"成功\"}", res);
            Assert.Equal("POST", got[0]);
            Assert.Equal("/svc/login.ashx", got[1]);
            Assert.Equal(contentType, got[2]);
            Assert.Equal(expectedBody, got[3]);
            Assert.Equal(string.Empty, err);
        }

        [Fact]
        public void Http_FailedRequest_GivesEmptyReplyAndTheMessage()
        {
            listener.Stop();
            string err = string.Empty;
            string res = new Post().Http("{}", baseUrl + "x", ref err);

            Assert.Equal(string.Empty, res);
            Assert.False(string.IsNullOrEmpty(err));
        }
    }
}
