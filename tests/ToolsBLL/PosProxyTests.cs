using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.ToolsBLL
{
    /// <summary>
    /// PosProxy.NetRequest turns every outcome into a Result: an action it has no case for makes
    /// no call and succeeds empty; a server that can't be reached gives the "no connection" text.
    /// </summary>
    public class PosProxyTests
    {
        [Theory]
        [InlineData(Condition.SelectStockNumFZ, true, "", null)]
        [InlineData(Condition.Login, false, null, "网络无法连接！")]
        [InlineData(Condition.GetInstoreMaster, false, null, "网络无法连接！")]
        public void NetRequest_MapsTheOutcomeToAResult(Condition action, bool ok, string payload, string errMsg)
        {
            SysPara.svrAddr = "http://127.0.0.1:1/Service.svc";

            Result result = PosProxy.NetRequest(action, "{}", "md5", "key");

            Assert.Equal(ok, result.bResult);
            Assert.Equal(payload, result.oResult);
            Assert.Equal(errMsg, result.errMsg);
        }
    }
}
