using System.Net;
using System.Net.Sockets;
using System.Threading;
using MILELOR.Utility.SocketEx;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>The socket server that the Food POS runs in cloud mode (058 ServerHelper).</summary>
    public class SocketServerTests
    {
        [Fact]
        public void ServerHelper_ClosedClientLeavesTheClientList()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ServerHelper server = new ServerHelper(port.ToString());
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", port))
                {
                    client.GetStream().Write(new byte[] { (byte)'a' }, 0, 1);
                    byte[] reply = new byte[2];
                    Assert.Equal(2, client.GetStream().Read(reply, 0, 2));
                    Assert.Single(ServerHelper.ClientSocketLst);
                }
                for (int i = 0; i < 50 && ServerHelper.ClientSocketLst.Count > 0; i++)
                    Thread.Sleep(100);
                Assert.Empty(ServerHelper.ClientSocketLst);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
