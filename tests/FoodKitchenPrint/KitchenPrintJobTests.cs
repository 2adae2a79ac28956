using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodKitchenPrint
{
    /// <summary>
    /// The kitchen-print program's job (022 PrintThread.RunInThread, as FrmPrintShow starts it): each
    /// waiting slip goes, section by section, to the printer the server gives for its section, and the
    /// slip and its dishes are marked printed ("1") or not ("0", with the reason) on the server. A
    /// listener on port 9100 of this machine stands for the network printer.
    /// </summary>
    [Collection("Printer port 9100")]
    public class KitchenPrintJobTests : IDisposable
    {
        private const string Template =
            "<div style=\"width:32;temp:58\">" +
            "<row id=\"title\"><td><span style=\"font-size:large\">KD</span></td></row>" +
            "<ul><li><div><span style=\"font-size:small\">dish</span><span style=\"line-feed:1\">taste</span>" +
            "<span style=\"display:none\">ret</span><span style=\"display:none\">memo</span></div>" +
            "<div><span style=\"\" formatstring=\"F0\">qty</span><span style=\"\">unit</span>" +
            "<span style=\"display:none\" formatstring=\"F2\">prc</span><span style=\"display:none\" formatstring=\"F2\">old</span></div></li></ul>" +
            "</div>";

        private readonly LocalPosSrv server = new LocalPosSrv();
        private readonly TcpListener printer = new TcpListener(IPAddress.Loopback, 9100);
        private readonly MemoryStream printed = new MemoryStream();
        private readonly Thread accepting;

        public KitchenPrintJobTests()
        {
            SysParam.IsCloudModel = false;
            server.Answers[pubQueryModel.BI_PRINTINFO] = JsonHelp.ToString(new PageQueryResult<bi_printinfoParam>
            {
                bResult = true,
                LstResult = new List<bi_printinfoParam> { new bi_printinfoParam { print_no = "P1", print_type = "58", print_len = 32, print_style = "22", print_text = IOEDString.Request(Template, "<print-style-key>") } }
            });
            printer.Start();
            accepting = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = printer.AcceptTcpClient();
                        new Thread(() =>
                        {
                            MemoryStream one = new MemoryStream();
                            try { client.GetStream().CopyTo(one); } catch (IOException) { }
                            lock (printed) one.WriteTo(printed);
                        }) { IsBackground = true }.Start();
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true };
            accepting.Start();
        }

        public void Dispose()
        {
            printer.Stop();
            server.Dispose();
        }

        private void Section(string printerIp)
        {
            server.Answers[pubQueryModel.BI_COOKROOM] = JsonHelp.ToString(new PageQueryResult<bi_cookroomParam>
            {
                bResult = true,
                LstResult = new List<bi_cookroomParam>
                {
                    new bi_cookroomParam { cb_no = "01", print_type = "02", print_model = "智百威 ZBW325-L", cookroom_rule = "2",
                        print_num = 1, print_line = 0, print_no = "P1", print_name = "K1", print_id = printerIp, cut_cmd = "" }
                }
            });
        }

        private static pos_printmasterParam Slip(string cbNo)
        {
            return new pos_printmasterParam
            {
                softid = 7,
                sheet_no = "S0001",
                print_id = "1",
                print_type = "22",
                details = new List<pos_printdetailParam>
                {
                    new pos_printdetailParam { sheet_no = "S0001", cb_no = cbNo, item_id = 1, item_name = "KUNGPAO", sub_qty = 2m, unit_no = "PC" }
                }
            };
        }

        private string PrintedText()
        {
            Thread.Sleep(300);
            lock (printed) return Encoding.ASCII.GetString(printed.ToArray());
        }

        [Fact]
        public void ASlipPrintsOnItsSectionsPrinterAndIsMarkedPrinted()
        {
            Section("127.0.0.1");

            new PrintThread().RunInThread(new List<pos_printmasterParam> { Slip("01") });

            Assert.Contains("KUNGPAO", PrintedText());
            pos_printdetailParam dish = JsonHelp.ToObject<pos_printdetailParam>(server.Sent(pubQueryModel.POS_PRINTDETAIL).Single());
            Assert.Equal("1", dish.print_flag);
            Assert.Equal(1, dish.print_num);
            Assert.Equal("1", JsonHelp.ToObject<pos_printmasterParam>(server.Sent(pubQueryModel.POS_PRINTMASTER).Single()).print_flag);
        }

        /// <summary>
        /// A section with no network printer (and no backup) set marks the dish "0" with both reasons, one
        /// after the other,
        /// and the slip "0"; dishes of section "-1" are not for the kitchen: nothing prints and the slip
        /// counts as printed.
        /// </summary>
        [Theory]
        [InlineData("01", "", "0", "0:厨部未设置打印机|0:厨部未设置备用打印机")]
        [InlineData("-1", "127.0.0.1", "1", "")]
        public void ASlipThatCannotPrintIsMarkedWithTheReason(string cbNo, string printerIp, string slipFlag, string dishMemos)
        {
            Section(printerIp);

            new PrintThread().RunInThread(new List<pos_printmasterParam> { Slip(cbNo) });

            Assert.DoesNotContain("KUNGPAO", PrintedText());
            Assert.Equal(slipFlag, JsonHelp.ToObject<pos_printmasterParam>(server.Sent(pubQueryModel.POS_PRINTMASTER).Single()).print_flag);
            Assert.Equal(dishMemos, string.Join("|", server.Sent(pubQueryModel.POS_PRINTDETAIL)
                .Select(d => JsonHelp.ToObject<pos_printdetailParam>(d)).Select(d => d.print_flag + ":" + d.print_memo)));
        }
    }
}
