using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.ShopMall;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests.ShopMallModel
{
    /// <summary>
    /// ZDUnitiy checks its three settings before any request, wraps each call as
    /// {Token, Action, ParmJson} and reads the service's inner result into a BizResult.
    /// </summary>
    public class ZDUnitiyTests
    {
        [Theory]
        [InlineData("", "code", "db", "智鼎Windows服务为空，请在后台设置后重启软件")]
        [InlineData("http://127.0.0.1:1", " ", "db", "智鼎Token加密串为空，请在后台设置后重启软件")]
        [InlineData("http://127.0.0.1:1", "code", null, "智鼎账套数据库名为空，请在后台设置后重启软件")]
        public void GetToken_MissingSetting_FailsWithItsMessage(string host, string code, string db, string expected)
        {
            ZDUnitiy.Host = host;
            ZDUnitiy.TokenEncryptCode = code;
            ZDUnitiy.DBName = db;

            var res = ZDUnitiy.GetToken();

            Assert.False(res.bResult);
            Assert.Equal(expected, res.errMsg);
        }

        [Theory]
        [InlineData("{\"bResult\":true,\"data\":\"[{\\\"n\\\":1}]\"}", true, "[{\"n\":1}]", null, "查询失败")]
        [InlineData("{\"bResult\":false,\"ErrID\":7,\"ErrMsg\":\"SQL错误\"}", false, null, "7", "SQL错误")]
        [InlineData("null", false, null, null, "查询发生未知错误")]
        public void GetCustomSql_PostsSqlRequestAndReadsInnerResult(string inner, bool ok, string data, string errCode, string errMsg)
        {
            int port = FreePort();
            ZDUnitiy.Host = "http://127.0.0.1:" + port;
            ZDUnitiy.TokenEncryptCode = "code";
            ZDUnitiy.DBName = "zd01";
            string posted = null, path = null;

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    path = ctx.Request.Url.AbsolutePath;
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                        posted = reader.ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(new JObject { ["SrvRequestResult"] = inner }.ToString());
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                });

                var res = ZDUnitiy.GetCustomSql("select 1", "tok");
                server.Wait(5000);

                Assert.Equal(ok, res.bResult);
                Assert.Equal(data, res.oResult as string);
                Assert.Equal(errCode, res.sErrCode);
                Assert.Equal(errMsg, res.errMsg);
            }

            Assert.Equal("/SrvRequest", path);
            JObject request = JObject.Parse(posted);
            Assert.Equal("tok", (string)request["Token"]);
            Assert.Equal("_A_CustomSql", (string)request["Action"]);
            JObject parm = JObject.Parse((string)request["ParmJson"]);
            Assert.Equal("select 1", (string)parm["parm"]);
            Assert.Equal("SqlImplement", (string)parm["bizType"]);
            Assert.Equal("zd01", (string)parm["DB"]);
            Assert.True((bool)parm["ReturnResults"]);
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
