using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.Device;
using Xunit;

namespace BackEnd.Tests.FoodPrinter
{
    /// <summary>
    /// A kitchen ticket sent by the kitchen-print program to its network printer (053 PrintCmd, type "02",
    /// model 智百威 ZBW325-L): the ESC/POS bytes that reach port 9100. A listener on this machine stands
    /// for the printer.
    /// </summary>
    [Collection("Printer port 9100")]
    public class NetworkTicketTests
    {
        private const string Model = "智百威 ZBW325-L";

        /// <summary>Connects through PrintCmd, prints the ticket, closes, and returns the bytes as hex.</summary>
        private static string Send(PrintObject ticket, out Result result)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 9100);
            listener.Start();
            try
            {
                PrintCmd cmd = new PrintCmd();
                Assert.True(cmd.OpenConn("02", Model, "127.0.0.1").bResult);
                using (TcpClient printer = listener.AcceptTcpClient())
                {
                    result = cmd.Print("02", Model, ticket);
                    cmd.CloseConn("02", Model);
                    MemoryStream sent = new MemoryStream();
                    printer.GetStream().CopyTo(sent);
                    return string.Join(" ", sent.ToArray().Select(b => b.ToString("x2")));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Area width, beep, the row with its position, size and style commands, the feed lines, then
        /// the main cut (with the feed lines as its distance) or, for a ticket printed on the backup
        /// printer, the backup cut; an extra command from the settings goes last.
        /// </summary>
        [Theory]
        [InlineData(false, "", "1d 56 42 02")]
        [InlineData(true, "0x1b, 64", "1d 56 00 1b 40")]
        public void Print_SendsTheTicketToThePrinter(bool isBack, string addCmd, string cutAndExtra)
        {
            PrintObject ticket = new PrintObject
            {
                AreaWidth = 384,
                PrintLine = 2,
                CutCmd = "0x1d, 0x56, 0x42, 0x00",
                CutCmd_bak = "0x1d, 0x56, 0x00",
                Isback = isBack,
                add_cmd = addCmd,
                ListPRows = new List<PRows> { new PRows { PrintText = "AB", nOrgx = 300, nWidthTimes = 1, nHeightTimes = 1, LineFeed = true } }
            };

            string sent = Send(ticket, out Result result);

            Assert.True(result.bResult);
            Assert.Equal("1d 57 80 01 1b 42 03 03 1b 24 2c 01 1d 21 11 1b 4d 00 1b 45 00 1b 2d 00 1c 2d 00 1b 7b 00 1d 42 00 1b 56 00 41 42 0d 0a 0d 0a 0d 0a " + cutAndExtra, sent);
        }

        /// <summary>
        /// A barcode row (the 划菜 number) prints its label, then the CODE128 image as 24-dot bit-image
        /// bands 365 dots wide: a 140-dot-high image gives 6 bands.
        /// </summary>
        [Fact]
        public void Print_SendsABarcodeRowAsBitImageBands()
        {
            PrintObject ticket = new PrintObject
            {
                PrintLine = 0,
                CutCmd = "",
                ListPRows = new List<PRows> { new PRows { PrintText = "NO:", BarCodeNum = "1907120000035", IsPrintBar = true, LineFeed = true } }
            };

            string sent = Send(ticket, out Result result);

            Assert.True(result.bResult);
            Assert.Contains("4e 4f 3a 0d 0a 0d 0a 1b 33 00 1b 2a 21 6d 01", sent);
            Assert.Equal(6, Regex.Matches(sent, "1b 2a 21 6d 01").Count);
        }

        [Fact]
        public void Print_FailsWithoutAConnection()
        {
            PrintCmd cmd = new PrintCmd();
            cmd.CloseConn("02", Model);

            Result result = cmd.Print("02", Model, new PrintObject { ListPRows = new List<PRows>() });

            Assert.False(result.bResult);
        }
    }
}
