using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Tools
{
    public class ServiceAddressTests
    {
        /// <summary>
        /// The Tools screens' service calls (021 PosProxy) go to the central service that the
        /// program's encrypted "Service" setting names: the network test reaches it there.
        /// </summary>
        [Fact]
        public async Task NetTest_ReachesTheServiceNamedByTheServiceSetting()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            string before = ConfigurationManager.AppSettings["Service"];
            SysPara.svrAddr = null;
            FoodPosServer.SetAppSetting("Service", EncryptUtil.Encrypt(url + "Service.svc"));
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                Task<string> served = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string action = ctx.Request.Headers["SOAPAction"];
                    byte[] b = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                        + "<TestResponse xmlns=\"http://tempuri.org/\"><TestResult>ok</TestResult></TestResponse></s:Body></s:Envelope>");
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.ContentLength64 = b.Length;
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                    ctx.Response.Close();
                    return ctx.Request.Url.AbsolutePath + " " + action;
                });
                try
                {
                    Assert.True(await Task.Run(() => BizCommon.NetTest()));
                    Assert.Equal("/Service.svc \"http://tempuri.org/IService/Test\"", await served);
                }
                finally
                {
                    FoodPosServer.SetAppSetting("Service", before);
                }
            }
        }
    }
}
