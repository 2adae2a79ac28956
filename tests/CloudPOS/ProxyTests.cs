using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// PosProxy, the client of the central Cloud service and of the goods dictionary service: the
    /// signed request as it reaches the service, how the reply is read, and the offline guards
    /// (a listener on this machine stands in for both services); and the grant file that cloud
    /// pay needs. In the PosData collection because SysPara is shared with the sale tests.
    /// </summary>
    [Collection("PosData")]
    public class ProxyTests : IDisposable
    {
        private const string Url = "http://127.0.0.1:8793/";
        private readonly HttpListener listener = new HttpListener();
        private readonly int softid = SysPara.softid;
        private readonly string key = SysPara.Key;
        private readonly bool net = SysPara.Net;

        public ProxyTests()
        {
            SysPara.svrAddr = Url + "Service.svc";
            SysPara.srvBwGds = Url + "BWService.asmx";
            SysPara.IsNewPos = false;
            SysPara.LostNet = false;
            SysPara.Net = true;
            listener.Prefixes.Add(Url);
            listener.Start();
        }

        public void Dispose()
        {
            listener.Close();
            SysPara.softid = softid;
            SysPara.Key = key;
            SysPara.LostNet = false;
            SysPara.Net = net;
        }

        /// <summary>
        /// Answers one SOAP call with the given body and hands back the SOAPAction and request.
        /// </summary>
        private Task<string[]> ServeOnce(string replyBody)
        {
            return Task.Run(() =>
            {
                HttpListenerContext ctx = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                string action = ctx.Request.Headers["SOAPAction"];
                byte[] reply = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>" + replyBody + "</s:Body></s:Envelope>");
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
                return new[] { action, body };
            });
        }

        private static string Field(string body, string name)
        {
            int start = body.IndexOf(">", body.IndexOf("<" + name)) + 1;
            return WebUtility.HtmlDecode(body.Substring(start, body.IndexOf("</" + name, start) - start));
        }

        [Fact]
        public void NetRequest_SendsSignedRequestAndReturnsReply()
        {
            SysPara.Key = "K7f3a9c2e1d";
            string json = "{\"softid\":123456,\"branch_no\":\"0001\",\"jh_no\":\"01\"}";
            string strReqData = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
            string md5 = HashEncode.GetMD5(strReqData);
            Task<string[]> served = ServeOnce("<LoginResponse xmlns=\"http://tempuri.org/\"><LoginResult>{\"bResult\":true}</LoginResult></LoginResponse>");

            Result r = PosProxy.NetRequest(Condition.登录, strReqData, md5, SysPara.Key);

            string[] req = served.Result;
            Assert.Equal("\"http://tempuri.org/IService/Login\"", req[0]);
            Assert.Equal(json, IOEDString.Out(Field(req[1], "json"), SysPara.Key.Substring(0, 8)));
            Assert.Equal(HashEncode.GetMD5(Field(req[1], "json")), Field(req[1], "md5"));
            Assert.Equal(SysPara.Key, Field(req[1], "Key"));
            Assert.True(r.bResult);
            Assert.Equal("{\"bResult\":true}", r.oResult);
            Assert.True(SysPara.Net);
        }

        [Theory]
        [InlineData(true, "手动断网模式无法连接网络！")]
        [InlineData(false, "断网状态无法连接网络！")]
        public void NetRequest_Offline_CallsNoServiceAndReportsNoConnection(bool lostNet, string errMsg)
        {
            SysPara.LostNet = lostNet;
            SysPara.Net = false;

            Result r = PosProxy.NetRequest(Condition.登录, "x", HashEncode.GetMD5("x"), "");

            Assert.False(r.bResult);
            Assert.Equal(errMsg, r.errMsg);
            Assert.Equal("NetNotConn", r.sErrCode);
            Assert.False(SysPara.Net);
        }

        /// <summary>
        /// A service that cannot be reached is a lost connection: NetNotConn, and the till goes offline.
        /// </summary>
        [Fact]
        public void NetRequest_ServiceUnreachable_ReportsNoConnection()
        {
            SysPara.svrAddr = "http://127.0.0.1:8794/Service.svc";

            Result r = PosProxy.NetRequest(Condition.登录, "x", HashEncode.GetMD5("x"), "");

            Assert.False(r.bResult);
            Assert.Equal("NetNotConn", r.sErrCode);
            Assert.False(SysPara.Net);
        }

        /// <summary>
        /// The loading's fallback to backup servers (BizCommon.TestNet) with the backups left blank: no client can
        /// be built for them, so none is reached, and the client of the server tried before is not used again.
        /// </summary>
        [Fact]
        public void TestNet_BlankBackupAddressesReachNoServer()
        {
            string ok = "<TestResponse xmlns=\"http://tempuri.org/\"><TestResult>OK</TestResult></TestResponse>";
            ServeOnce(ok);
            Assert.True(PosProxy.TestNet());

            ServeOnce(ok);
            Assert.False(BizCommon.TestNet("", "", ""));
        }

        [Fact]
        public void GetBwGdsInfo_AsksTheDictionaryForTheBarcode()
        {
            Task<string[]> served = ServeOnce("<GetGoodsInfosJsonResponse xmlns=\"http://tempuri.org/\"><GetGoodsInfosJsonResult>true</GetGoodsInfosJsonResult><json>[{\"barcode\":\"6901234567892\"}]</json><msg></msg></GetGoodsInfosJsonResponse>");

            Result r = PosProxy.GetBwGdsInfo("6901234567892");

            string[] req = served.Result;
            Assert.Equal("\"http://tempuri.org/GetGoodsInfosJson\"", req[0]);
            Assert.Equal("6901234567892", Field(req[1], "barcode"));
            Assert.True(r.bResult);
            Assert.Equal("[{\"barcode\":\"6901234567892\"}]", r.oResult);
        }

        /// <summary>
        /// Cloud pay stays off without a grant file and with a grant file issued to another softid.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData(8794)]
        public void IsAuthOperToCloudPay_RefusesWithoutAGrantForThisSoftid(int? grantSoftid)
        {
            SysPara.softid = 8793;
            string file = Path.Combine(Xml.AppPath, "8793_grant.xml");
            if (grantSoftid != null)
            {
                FuncGrantList grant = new FuncGrantList { FGList = new System.Collections.Generic.List<FuncGrant> {
                    new FuncGrant { var_id = DES.GetBase64(grantSoftid + "_txpay"), var_value = DES.GetBase64(grantSoftid + "_1") } } };
                using (FileStream fs = File.Create(file))
                    new System.Xml.Serialization.XmlSerializer(typeof(FuncGrantList)).Serialize(fs, grant);
            }
            try
            {
                Assert.False(BizSystem.IsAuthOperToCloudPay());
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
