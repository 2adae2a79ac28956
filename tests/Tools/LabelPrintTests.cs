using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Tools;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Tools
{
    [Collection("PosData")]
    public class LabelPrintTests : PosDataTest
    {
        /// <summary>
        /// The POS label job (036 BizPrintBarcode, new print mode): lines marked for printing go to
        /// the local print service, one label per unit, numbered n/total, with the line's tastes,
        /// its add-on price in the total and the item's memo from the goods table.
        /// </summary>
        [Fact]
        public async Task NewPrint1_SendsOneLabelPerUnitToTheLocalPrintService()
        {
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_memo varchar(40), str_memo1 varchar(40))",
                "insert into bi_item values(1,1,'cold','shelf A')");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task<string> served = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    byte[] b = Encoding.UTF8.GetBytes("{\"boolReturn\":true,\"message\":\"ok\"}");
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                    ctx.Response.Close();
                    return body;
                });
                List<pos_detail> details = new List<pos_detail>
                {
                    new pos_detail { softid = "1", sheet_sort = 1, item_id = 1, input_bar = "6901", item_name = "Cola", is_print = "1", sub_qty = 2, real_prc = 5, real_amt = 10 },
                    new pos_detail { softid = "1", sheet_sort = 2, item_id = 2, input_bar = "6902", item_name = "Tea", is_print = "0", sub_qty = 1, real_prc = 3, real_amt = 3 }
                };
                List<pos_detailtaste> tastes = new List<pos_detailtaste>
                {
                    new pos_detailtaste { item_id = 1, sheet_sort = 1, taste_name = "Ice", add_range = 1.5m }
                };
                string err = string.Empty;

                bool ok = PrintBarcode.NewPrint1("40x30", port.ToString(), "LabelPrinter", JsonHelp.ToString(details), JsonHelp.ToString(tastes), ref err, false);

                string body = await served;
                Assert.True(ok, err);
                Assert.StartsWith("WebCommand=", body);
                string hex = body.Substring("WebCommand=".Length, body.IndexOf("&respon_type=json") - "WebCommand=".Length);
                byte[] bytes = hex.Split(new[] { '%' }, System.StringSplitOptions.RemoveEmptyEntries).Select(h => System.Convert.ToByte(h, 16)).ToArray();
                XElement bar = XDocument.Parse(Encoding.UTF8.GetString(bytes)).Descendants("PrintBar").Single();
                List<string> fields = bar.Element("Fields").Elements("Field").Select(f => f.Element("CName").Value).ToList();
                List<List<string>> records = bar.Element("Records").Elements("Record").Select(r => r.Elements("Value").Select(v => v.Value).ToList()).ToList();
                Assert.Equal(2, records.Count);
                for (int i = 0; i < 2; i++)
                {
                    List<string> rec = records[i];
                    Assert.Equal((i + 1) + "/2", rec[fields.IndexOf("序列号")]);
                    Assert.Equal("6901", rec[fields.IndexOf("条码数字")]);
                    Assert.Equal("1.00", rec[fields.IndexOf("数量")]);
                    Assert.Equal(6.5m, decimal.Parse(rec[fields.IndexOf("总价")]));
                    Assert.Equal("Ice(加价:1.5)", rec[fields.IndexOf("口味做法")]);
                    Assert.Equal("cold", rec[fields.IndexOf("备注")]);
                    Assert.Equal("shelf A", rec[fields.IndexOf("备注1")]);
                }
            }
        }

        /// <summary>
        /// The same item on two lines, each with its own priced taste: each label's total has only
        /// its own line's add-on, and the body is plain URL encoding (two hex digits a byte), so a
        /// memo typed over two lines decodes as typed.
        /// </summary>
        [Fact]
        public async Task NewPrint1_GivesEachLineItsOwnAddOnAndEncodesEveryByteInTwoDigits()
        {
            Exec(DbOperate.Down,
                "create table bi_item(softid int, item_id int, item_memo varchar(40), str_memo1 varchar(40))",
                "insert into bi_item values(1,1,'cold','shelf A')");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task<string> served = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body;
                    using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                    byte[] b = Encoding.UTF8.GetBytes("{\"boolReturn\":true,\"message\":\"ok\"}");
                    ctx.Response.OutputStream.Write(b, 0, b.Length);
                    ctx.Response.Close();
                    return body;
                });
                List<pos_detail> details = new List<pos_detail>
                {
                    new pos_detail { softid = "1", sheet_sort = 1, item_id = 1, input_bar = "6901", item_name = "Cola", is_print = "1", sub_qty = 1, real_prc = 5, real_amt = 5, sale_memo = "less ice\nto go" },
                    new pos_detail { softid = "1", sheet_sort = 2, item_id = 1, input_bar = "6901", item_name = "Cola", is_print = "1", sub_qty = 1, real_prc = 5, real_amt = 5 }
                };
                List<pos_detailtaste> tastes = new List<pos_detailtaste>
                {
                    new pos_detailtaste { item_id = 1, sheet_sort = 1, taste_name = "Ice", add_range = 1m },
                    new pos_detailtaste { item_id = 1, sheet_sort = 2, taste_name = "Hot", add_range = 2m }
                };
                string err = string.Empty;

                bool ok = PrintBarcode.NewPrint1("40x30", port.ToString(), "LabelPrinter", JsonHelp.ToString(details), JsonHelp.ToString(tastes), ref err, false);

                string body = await served;
                Assert.True(ok, err);
                string value = body.Substring("WebCommand=".Length, body.IndexOf("&respon_type=json") - "WebCommand=".Length);
                XElement bar = XDocument.Parse(System.Uri.UnescapeDataString(value)).Descendants("PrintBar").Single();
                List<string> fields = bar.Element("Fields").Elements("Field").Select(f => f.Element("CName").Value).ToList();
                List<List<string>> records = bar.Element("Records").Elements("Record").Select(r => r.Elements("Value").Select(v => v.Value).ToList()).ToList();
                Assert.Equal(2, records.Count);
                Assert.Equal(new[] { 6m, 7m }, records.Select(r => decimal.Parse(r[fields.IndexOf("总价")])).OrderBy(x => x).ToArray());
                Assert.Contains(records, r => r[fields.IndexOf("单注")] == "less ice\nto go");
            }
        }

        /// <summary>
        /// Which labels a sale gives: only lines marked for printing; one per unit, a whole item
        /// (item_flag 01) once, and one per line when printing by detail.
        /// </summary>
        [Theory]
        [InlineData("1", "", 3, false, 3)]
        [InlineData("1", "", 3, true, 1)]
        [InlineData("1", "01", 3, false, 1)]
        [InlineData("0", "", 3, false, 0)]
        public void GetPrintPosDetails_GivesTheLabelsOfASale(string isPrint, string itemFlag, int qty, bool byDetail, int labels)
        {
            List<pos_detail> details = new List<pos_detail>
            {
                new pos_detail { item_id = 1, is_print = isPrint, item_flag = itemFlag, sub_qty = qty, real_prc = 2, real_amt = qty * 2 }
            };

            List<pos_detail> got = new PrintSaleBarcode().GetPrintPosDetails(details, byDetail);

            Assert.Equal(labels, got.Count);
        }
    }
}
