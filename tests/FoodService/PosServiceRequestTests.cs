using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using MILELOR.Food.Model;
using pubQueryModel = MILELOR.Food.Model.pubQueryModel;
using MILELOR.Food.POS.Service.ConvertHelper;
using MILELOR.Food.POS.ServiceHttpPOS;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_System;
using MILELOR.Food.POS.ServiceModel.Enum;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BackEnd.Tests.FoodService
{
    /// <summary>
    /// The HTTP requests that 050's HttpPosService builds and the way 067's ConvertHelper turns a
    /// Food model request into them, against a listener at the service address the code holds
    /// (127.0.0.1:8777).
    /// </summary>
    public class PosServiceRequestTests : IDisposable
    {
        private class Captured
        {
            public string Method, Path, Body, Authorization, ContentType;
        }

        private readonly HttpListener listener = new HttpListener();

        public PosServiceRequestTests()
        {
            listener.Prefixes.Add("http://127.0.0.1:8777/");
            listener.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>Answers one request with the given status and body and returns what came in.</summary>
        private Task<Captured> ServeOnce(int status, string reply)
        {
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                var c = new Captured
                {
                    Method = ctx.Request.HttpMethod,
                    Path = ctx.Request.Url.AbsolutePath,
                    Authorization = ctx.Request.Headers["Authorization"],
                    ContentType = ctx.Request.ContentType,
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

        [Theory]
        [InlineData(Method.POST, "{\"a\":\"中文\"}")]
        [InlineData(Method.GET, "")]
        public async Task HttpRequest_SendsBearerTokenJsonAndBodyOnlyForPost(Method method, string expectedBody)
        {
            var served = ServeOnce(200, "ok-回复");
            string res = HttpPosService.HttpRequest("{\"a\":\"中文\"}", "http://127.0.0.1:8777/X/Y", "tok", 5000, method);
            Captured c = await served;

            Assert.Equal("ok-回复", res);
            Assert.Equal(method.ToString(), c.Method);
            Assert.Equal("/X/Y", c.Path);
            Assert.Equal("Bearer tok", c.Authorization);
            Assert.Equal("application/json", c.ContentType);
            Assert.Equal(expectedBody, c.Body);
        }

        [Fact]
        public async Task HttpRequest_Returns401ForUnauthorized_AndThrowsOtherErrors()
        {
            var served = ServeOnce(401, "");
            Assert.Equal("401", HttpPosService.HttpRequest("{}", "http://127.0.0.1:8777/A", "tok", 5000, Method.POST));
            await served;

            served = ServeOnce(500, "");
            Assert.Throws<WebException>(() => HttpPosService.HttpRequest("{}", "http://127.0.0.1:8777/A", "tok", 5000, Method.POST));
            await served;
        }

        [Fact]
        public async Task SysExec_SysValue_PostsTheMappedDtoAndPassesTheReplyThrough()
        {
            HttpPosService.Token = "tok";
            var served = ServeOnce(200, "{\"bResult\":true,\"sErrMsg\":\"m\",\"sErrCode\":\"c\",\"Data\":{\"sys_id\":\"S1\",\"sys_name\":\"v\"}}");

            BizResult res = ConvertHelper.WebRequest(pubQueryModel.SysExec,
                new sys_systemParam { bizType = BizType.POS_SysValue, sys_id = "S1", softid = 7 });
            Captured c = await served;

            Assert.Equal("/System/System/GetSysValue", c.Path);
            Assert.Equal("POST", c.Method);
            JObject body = JObject.Parse(c.Body);
            Assert.Equal("S1", (string)body["sys_id"]);
            Assert.Equal(7, (int)body["softid"]);
            Assert.Equal("1.0", (string)body["VersionNumber"]);
            Assert.Equal((int)VersionType.Android, (int)body["VerType"]);

            Assert.True(res.bResult);
            Assert.Equal("m", res.errMsg);
            Assert.Equal("m", res.sErrMsg);
            Assert.Equal("c", res.sErrCode);
            Assert.Equal("v", Assert.IsType<SysValueDto>(res.oResult).sys_name);
        }

        [Fact]
        public async Task SysOper_Login_PostsTheOperatorAndMapsTheGrantsBack()
        {
            HttpPosService.Token = "tok";
            var served = ServeOnce(200, "{\"bResult\":true,\"Data\":{\"oper_id\":\"1001\",\"oper_name\":\"n\",\"pos_grant\":\"G\",\"pos_grant_val\":\"GV\"}}");

            PageQueryResult<sys_operParam> res = ConvertHelper.WebRequestQuery<sys_operParam>(pubQueryModel.SysOper,
                new sys_operParam { bizType = BizType.POS_Login, oper_id = "1001", oper_pw = "pw", branch_no = "B1" });
            Captured c = await served;

            Assert.Equal("/Staff/Staff/Login", c.Path);
            JObject body = JObject.Parse(c.Body);
            Assert.Equal("1001", (string)body["oper_id"]);
            Assert.Equal("pw", (string)body["oper_pw"]);
            Assert.Equal("B1", (string)body["branch_no"]);

            Assert.True(res.bResult);
            sys_operParam oper = Assert.Single(res.LstResult);
            Assert.Equal("n", oper.oper_name);
            Assert.Equal("G", oper.sGrant);
            Assert.Equal("GV", oper.sGrantValue);
        }

        [Fact]
        public void ActionsAndBizTypesTheHelperDoesNotRoute_GiveNull()
        {
            Assert.Null(ConvertHelper.WebRequest(pubQueryModel.SysOper, new sys_systemParam { bizType = BizType.POS_SysValue }));
            Assert.Null(ConvertHelper.WebRequest(pubQueryModel.SysExec, new sys_systemParam { bizType = BizType.POS_Login }));
            Assert.Null(ConvertHelper.WebRequestQuery<sys_operParam>(pubQueryModel.SysExec, new sys_operParam { bizType = BizType.POS_Login }));
            Assert.Null(ConvertHelper.WebRequestQuery<sys_operParam>(pubQueryModel.SysOper, new sys_operParam { bizType = BizType.POS_SysValue }));
        }
    }
}
