using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MILELOR.Printer.Device;
using MILELOR.Printer.Model;
using Xunit;

namespace BackEnd.Tests.PrinterDevice
{
    /// <summary>
    /// The kitchen ticket of the network printer (012 IpBWPrinter): the header rows laid out on a
    /// 58 mm ticket (32 characters, 12 dots each, 384 dots) and the ESC/POS bytes sent to port 9100.
    /// </summary>
    [Collection("Printer port 9100")]
    public class IpBWPrinterTests
    {
        private sealed class Ticket : IpBWPrinter
        {
            public List<PRows> Lay(string fontSize, string cookroomRule, int i, params string[] fields)
            {
                List<PosPrintDetail> details = fields.Select(f => new PosPrintDetail { PrintName = f, isPrint = true, fontSize = fontSize }).ToList();
                DataRow dr = new DataTable().NewRow();
                List<PRows> rows = new List<PRows>();
                GetPrintText(details, ref rows, dr, cookroomRule, i, true);
                return rows;
            }
        }

        /// <summary>
        /// The title is centred by its printed width (a Chinese character counts two columns, the
        /// large font doubles the character width); under rule "2" (one ticket per table) the
        /// header prints only for the first dish; the rule is a full line of dashes.
        /// </summary>
        [Theory]
        [InlineData("小号字体", "1", 1, "厨 打 单@144|--------------------------------@0")]
        [InlineData("大号字体", "1", 0, "厨 打 单@96|--------------------------------@0")]
        [InlineData("小号字体", "2", 0, "厨 打 单@144|--------------------------------@0")]
        [InlineData("小号字体", "2", 1, "")]
        public void GetPrintText_LaysOutTheHeader(string fontSize, string rule, int i, string expected)
        {
            List<PRows> rows = new Ticket().Lay(fontSize, rule, i, "title", "separateTop");

            Assert.Equal(expected, string.Join("|", rows.Select(r => r.PrintText + "@" + r.nOrgx)));
        }

        /// <summary>
        /// One ticket: area width, beep, then per row position, size and style commands before its
        /// text (a row whose size is out of range sends no bytes but keeps its line feed), then
        /// the cut command named by the style.
        /// </summary>
        [Theory]
        [InlineData(1, 1, "0x1d, 0x56, 0x42, 0x00", "1b 24 2c 01 1d 21 11 1b 4d 00 1b 45 00 1b 2d 00 1c 2d 00 1b 7b 00 1d 42 00 1b 56 00 41 42 0d 0a 1d 56 42 05")]
        [InlineData(8, 0, "0x1d, 0x56, 0x00", "0d 0a 1d 56 00")]
        [InlineData(0, 2, "none", "1b 24 2c 01 1d 21 02 1b 4d 00 1b 45 00 1b 2d 00 1c 2d 00 1b 7b 00 1d 42 00 1b 56 00 41 42 0d 0a")]
        public void DoPrint_SendsTheEscPosBytesOfTheTicket(int widthTimes, int heightTimes, string cut, string rowAndCut)
        {
            PrintObject ticket = new PrintObject
            {
                AreaWidth = 384,
                PrintLine = 5,
                CutCmd = cut,
                ListPRows = new List<PRows> { new PRows { PrintText = "AB", nOrgx = 300, nWidthTimes = widthTimes, nHeightTimes = heightTimes, LineFeed = true } }
            };

            TcpListener listener = new TcpListener(IPAddress.Loopback, 9100);
            listener.Start();
            try
            {
                Assert.True(IpBWPrinter.IsConn("127.0.0.1"));
                using (TcpClient printer = listener.AcceptTcpClient())
                {
                    Result result = new IpBWPrinter().DoPrint(ticket);
                    IpBWPrinter.Close();
                    MemoryStream sent = new MemoryStream();
                    printer.GetStream().CopyTo(sent);

                    Assert.True(result.bResult);
                    Assert.Equal("1d 57 80 01 1b 42 03 03 " + rowAndCut, string.Join(" ", sent.ToArray().Select(b => b.ToString("x2"))));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void DoPrint_PrintsNothingWithoutAConnection()
        {
            IpBWPrinter.Close();

            Result result = new IpBWPrinter().DoPrint(new PrintObject { ListPRows = new List<PRows>() });

            Assert.False(result.bResult);
        }
    }

    /// <summary>
    /// The printers lay their tickets out by the program folder's Config.xml (010 BizCommand.GetCfgInstance), which
    /// the PosData tests write with a till's settings (SetupSet) while they run, so these tests run alone.
    /// </summary>
    [CollectionDefinition("Printer port 9100", DisableParallelization = true)]
    public class PrinterPort9100Collection
    {
    }
}
