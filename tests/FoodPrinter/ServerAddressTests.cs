using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Printer;
using Xunit;

namespace BackEnd.Tests.FoodPrinter
{
    /// <summary>
    /// The kitchen-print program's server-address form (022 FrmConfig): 测试 tries the address typed. A server
    /// that takes the connection and answers nothing for 20 s stands for a slow one.
    /// </summary>
    public class ServerAddressTests
    {
        [Fact]
        public void TestOfASilentServerFailsWithinSeconds()
        {
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            new Thread(() => { try { using (server.AcceptTcpClient()) Thread.Sleep(20000); } catch (SocketException) { } }) { IsBackground = true }.Start();
            string shown = null;
            using (FrmConfig frm = new FrmConfig())
            using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 200 })
            {
                user.Tick += (s, e) => Application.OpenForms.OfType<MessageBoxEx>().ToList().ForEach(m => { shown = m.Controls.Find("lblMsg", true)[0].Text; m.DialogResult = DialogResult.OK; m.Close(); });
                user.Start();
                frm.Show();
                TextBox[] boxes = frm.Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "127.0.0.1";
                boxes[1].Text = ((IPEndPoint)server.LocalEndpoint).Port.ToString();
                Stopwatch watch = Stopwatch.StartNew();
                frm.Controls.OfType<Button>().Single(b => b.Text == "测试").PerformClick();

                Assert.Equal("服务连接失败", shown);
                Assert.InRange(watch.Elapsed.TotalSeconds, 0, 15);
            }
            server.Stop();
        }
    }
}
