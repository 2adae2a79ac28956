using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.ToolsBLL
{
    public class PosProxyTests
    {
        /// <summary>
        /// Every action goes to the server (the colour/size stock query too); a server that can't
        /// be reached gives a failed Result with the "no connection" text instead of an empty success.
        /// </summary>
        [Fact]
        public void NetRequest_ReportsAServerThatCannotBeReached()
        {
            SysPara.svrAddr = "http://127.0.0.1:1/Service.svc";

            Result result = PosProxy.NetRequest(Condition.SelectStockNumFZ, "{}", "md5", "key");

            Assert.False(result.bResult);
            Assert.Null(result.oResult);
            Assert.Equal("网络无法连接！", result.errMsg);
        }
    }
}
