using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using MILELOR.DBUtility;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Tools;
using Xunit;

namespace BackEnd.Tests.FoodTools
{
    /// <summary>
    /// The label tool (047) prints a dish's label: the dish found on the Food POS server goes, with the chosen
    /// template, to the label printer's service at the label port of this machine (http://127.0.0.1:LabPrintPort/,
    /// which 047 starts as Print\bwWebDriveSrv.exe where one is installed); a listener there stands for it.
    /// </summary>
    [Collection("Food POS server")]
    public class LabelToolPrintTests
    {
        [Fact]
        public async Task ADishLabelGoesToTheLabelPrinter()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into bi_item (softid, item_id, item_subno, item_barcode, item_name, item_flag, item_status, sale_flag, print_lable, unit_no, unit_factor, sale_prc) values (1, 47101, '47101', '6900000047101', 'LABELPRINT', '00', '01', '1', '1', 'PC', 1, 9.5);", null);
            string templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Print", "PrintLabModel");
            Directory.CreateDirectory(templates);
            File.WriteAllText(Path.Combine(templates, "47x30"), "<Page Width=\"47\" Height=\"30\"/>");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            PosConfig.PosInstance.LabelSet.LabPrintPort = port.ToString();
            PosConfig.PosInstance.LabelSet.LabPrintName = "LabelPrinter";
            PosConfig.PosInstance.LabelSet.BatLabelPrintReportName = "47x30";
            List<string> shown = new List<string>();

            using (HttpListener printer = new HttpListener())
            using (FrmPrintbarCode tool = new FrmPrintbarCode())
            using (Timer user = new Timer { Interval = 200 })
            {
                printer.Prefixes.Add("http://127.0.0.1:" + port + "/");
                printer.Start();
                Task<string> received = Task.Run(() =>
                {
                    HttpListenerContext ctx = printer.GetContext();
                    string body;
                    using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    byte[] b = Encoding.UTF8.GetBytes("{\"boolReturn\":true,\"message\":\"ok\"}");
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                    ctx.Response.Close();
                    return body;
                });
                Button search = (Button)tool.Controls.Find("btnSech", true)[0];
                // The user reads each message; the wait dialog goes once the search is done (a search done before it shows never closes it).
                user.Tick += (s, e) =>
                {
                    Application.OpenForms.OfType<MessageBoxEx>().ToList().ForEach(m => { shown.Add(m.Controls.Find("lblMsg", true)[0].Text); m.DialogResult = DialogResult.OK; m.Close(); });
                    if (search.Enabled) Application.OpenForms.OfType<FrmWait>().ToList().ForEach(f => f.Close());
                };
                user.Start();
                tool.Show();
                tool.Controls.Find("txtSechKey", true)[0].Text = "LABELPRINT";
                search.PerformClick();
                ((ToolStripMenuItem)typeof(FrmPrintbarCode).GetField("tooltxtNewPrint", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool)).PerformClick();

                Assert.True(received.Wait(TimeSpan.FromSeconds(30)), "nothing reached the label printer: " + string.Join(" | ", shown));
                Assert.Equal(new[] { "新打印打印成功" }, shown);
                string body = received.Result;
                string hex = body.Substring("WebCommand=".Length, body.IndexOf("&respon_type=json") - "WebCommand=".Length);
                XDocument command = XDocument.Parse(Encoding.UTF8.GetString(hex.Split(new[] { '%' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16)).ToArray()));
                XElement dataset = command.Descendants("Dataset").Single();
                Assert.Equal(new[] { "0", "LabelPrinter" }, new[] { (string)dataset.Attribute("PrintType"), (string)dataset.Attribute("Printer") });
                Assert.Equal("47", (string)command.Descendants("CDATAText").Single().Element("Page").Attribute("Width")); // the template's line
                string[] fields = dataset.Descendants("Field").Select(f => (string)f.Element("CName")).ToArray();
                string[] label = dataset.Descendants("Record").Single().Elements("Value").Select(v => (string)v).ToArray();
                Assert.Equal(new[] { "LABELPRINT", "6900000047101", "9.50" }, new[] { label[Array.IndexOf(fields, "名称")], label[Array.IndexOf(fields, "条码")], label[Array.IndexOf(fields, "售价")] });
                tool.Close();
            }
        }
    }
}
