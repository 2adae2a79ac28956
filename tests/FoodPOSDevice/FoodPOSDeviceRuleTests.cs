using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Device.ThreadPrint;
using Xunit;

namespace BackEnd.Tests.FoodPOSDevice
{
    /// <summary>
    /// The ESC/POS bytes the network kitchen printer (IpBWPrinter) sends: print position, size
    /// nibbles and style bits before the text; cut, area-width and drawer commands; out-of-range
    /// arguments send nothing. A listener on this machine's port 9100 stands for the printer.
    /// </summary>
    [Collection("Printer port 9100")]
    public class NetworkPrinterBytesTests : IDisposable
    {
        private static readonly byte[] Marker = { 0x00, 0xEE, 0xEE, 0x00 };
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 9100);

        public NetworkPrinterBytesTests()
        {
            listener.Start();
        }

        public void Dispose()
        {
            IpBWPrinter.POS_Close();
            listener.Stop();
        }

        public static IEnumerable<object[]> Commands()
        {
            // position 384 (80 01), width x1 height x1 (0x11), standard font, bold (style bit 3)
            yield return new object[] { "text, standard font, bold", (Action)(() => IpBWPrinter.POS_S_TextOut("AB", 384, 1, 1, 0, 8)),
                "1B 24 80 01 1D 21 11 1B 4D 00 1B 45 01 1B 2D 00 1C 2D 00 1B 7B 00 1D 42 00 1B 56 00 41 42" };
            // font type 3 sends no font command; underline (bits 7-8), reverse (9), black/white (10), rotate (12)
            yield return new object[] { "text, font 3, underline and reverse", (Action)(() => IpBWPrinter.POS_S_TextOut("A", 0, 0, 2, 3, 0x80 | 0x200 | 0x400 | 0x1000)),
                "1B 24 00 00 1D 21 02 1B 45 00 1B 2D 01 1C 2D 01 1B 7B 01 1D 42 01 1B 56 01 41" };
            yield return new object[] { "text, position out of range", (Action)(() => IpBWPrinter.POS_S_TextOut("A", 70000, 0, 0, 0, 0)), "" };
            yield return new object[] { "feed and cut", (Action)(() => IpBWPrinter.POS_CutPaper("0x1d, 0x56, 0x42, 0x00", 5)), "1D 56 42 05" };
            yield return new object[] { "full cut ignores distance", (Action)(() => IpBWPrinter.POS_CutPaper("0x1d, 0x56, 0x00", 9)), "1D 56 00" };
            yield return new object[] { "unknown cut command", (Action)(() => IpBWPrinter.POS_CutPaper("0x1b, 0x69", 5)), "" };
            yield return new object[] { "area width low byte first", (Action)(() => IpBWPrinter.POS_S_SetAreaWidth(384)), "1D 57 80 01" };
            yield return new object[] { "area width out of range", (Action)(() => IpBWPrinter.POS_S_SetAreaWidth(-1)), "" };
            yield return new object[] { "drawer command", (Action)(() => IpBWPrinter.POS_MoneyBoxCmd("0x07,0x1c")), "10 14 01 00 01" };
            yield return new object[] { "unknown drawer command", (Action)(() => IpBWPrinter.POS_MoneyBoxCmd("27,112,0,60,255")), "" };
            yield return new object[] { "text line", (Action)(() => IpBWPrinter.POS_Print("abc", true)), "61 62 63 0D 0A" };
            yield return new object[] { "empty text", (Action)(() => IpBWPrinter.POS_Print("", true)), "" };
        }

        [Theory]
        [MemberData(nameof(Commands))]
        public void Command_SendsTheseBytes(string name, Action send, string expectedHex)
        {
            IpBWPrinter.OpenPrintIP("127.0.0.1");
            using (TcpClient printer = listener.AcceptTcpClient())
            {
                Assert.True(IpBWPrinter.POS_IsOpen(), name);
                send();
                IpBWPrinter.POS_Write(Marker);

                NetworkStream stream = printer.GetStream();
                stream.ReadTimeout = 5000;
                List<byte> got = new List<byte>();
                byte[] buf = new byte[256];
                while (got.Count < Marker.Length || !got.Skip(got.Count - Marker.Length).SequenceEqual(Marker))
                {
                    int n = stream.Read(buf, 0, buf.Length);
                    Assert.True(n > 0, name);
                    got.AddRange(buf.Take(n));
                }
                got.RemoveRange(got.Count - Marker.Length, Marker.Length);
                Assert.Equal(expectedHex, string.Join(" ", got.Select(b => b.ToString("X2"))));
            }
        }
    }

    /// <summary>
    /// Ticket layout: characters per line by paper width, and the quantity column (whole numbers
    /// without decimals, right-aligned to the column that is left).
    /// </summary>
    public class TicketLayoutTests
    {
        [Theory]
        [InlineData("58", 40, 32)]
        [InlineData("76", 48, 40)]
        [InlineData("80", 60, 48)]
        [InlineData("80", 42, 42)]
        [InlineData("110", 48, 32)]
        public void LineLength_IsCappedByPaperWidth(string paper, int len, int expected)
        {
            Assert.Equal(expected, new PrintCommon().GetPrintLen(paper, len));
        }

        [Theory]
        [InlineData("0", 1, "0")]
        [InlineData("3", 0, "3")]
        [InlineData("3", 1, "3.0")]
        [InlineData("2.5", 0, "2.50")]
        [InlineData("0.5", 2, "0.50")]
        public void Quantity_DropsTheDecimalsOfWholeNumbers(string num, int n, string expected)
        {
            Assert.Equal(expected, new PrintCommon().CutQty(decimal.Parse(num, System.Globalization.CultureInfo.InvariantCulture), n));
        }

        [Theory]
        [InlineData("12", 0, 8, "   12")]
        [InlineData("12.5", 1, 8, "   12.5")]
        [InlineData("12.5", 2, 8, "   12.50")]
        public void QuantityColumn_IsRightAlignedAndShrinksWithTheDecimals(string num, int n, int width, string expected)
        {
            Assert.Equal(expected, new PrintCommon().CutQty(decimal.Parse(num, System.Globalization.CultureInfo.InvariantCulture), n, width));
        }
    }

    /// <summary>
    /// A ticket template (XML) gives the line width, paper, and per row a print tag, caption,
    /// font, line feed, decimals and whether it prints; the total row gives two entries.
    /// </summary>
    public class TicketTemplateTests
    {
        private const string Template =
            "<div style=\"width:40;temp:76\">" +
            "<row id=\"Desk\"><p><span style=\"\">x</span><span style=\"font-size:large\">台号:</span></p></row>" +
            "<row id=\"bottom-total\"><p><span style=\"\">合计</span><span style=\"font-size:medium\" formatstring=\"F0\">0</span><span style=\"font-size:small;display:none\" formatstring=\"F1\">0</span></p></row>" +
            "<row id=\"title\" display=\"none\"><p><span style=\"\">t</span></p></row>" +
            "</div>";

        [Theory]
        [InlineData(0, "Desk", "台号", "大号字体", true, true, 0)]
        [InlineData(1, "totalNum", null, "中号字体", false, true, 0)]
        [InlineData(2, "totalPri", null, "小号字体", false, false, 1)]
        [InlineData(3, "title", null, null, false, false, 0)]
        public void Template_GivesTheseRows(int index, string tag, string caption, string font, bool lineFeed, bool isPrint, int round)
        {
            PosPrinter printer = new PosPrinter();
            new PrintCommon().LoadStyle(Template, ref printer);

            Assert.Equal(40, printer.printSize);
            Assert.Equal("76", printer.printTemp);
            Assert.Equal(4, printer.printDetails.Count);
            PosPrintDetail d = printer.printDetails[index];
            Assert.Equal(tag, d.PrintTag);
            Assert.Equal(caption, d.PrintName);
            Assert.Equal(font, d.fontSize);
            Assert.Equal(lineFeed, d.lineFeed);
            Assert.Equal(isPrint, d.isPrint);
            Assert.Equal(round, d.round);
        }
    }

    /// <summary>
    /// The customer display gets a clear command, the mode command and one framed line per
    /// non-blank text, in the codes of the configured model.
    /// </summary>
    public class CustomerDisplayTests
    {
        [Theory]
        [InlineData("DIY-POS-LED8", "\f|\u001bs4|\u001bQA12.50\r")]
        [InlineData("桑达-PD1800A", "CLR|\u001bs4|")]
        [InlineData("other", "||")]
        public void Amount_IsSentInTheModelsCodes(string model, string expected)
        {
            string old = PosConfig.PosInstance.MoneyBox.SeledShowDevice;
            PosConfig.PosInstance.MoneyBox.SeledShowDevice = model;
            try
            {
                var info = new display_info { disCmd = DisCmd.disAmount, disText = new[] { "12.50", " ", null } };
                var lst = (List<string>)typeof(Display).GetMethod("GetSendLst", BindingFlags.Static | BindingFlags.NonPublic)
                    .Invoke(null, new object[] { info });
                Assert.Equal(expected, string.Join("|", lst));
            }
            finally
            {
                PosConfig.PosInstance.MoneyBox.SeledShowDevice = old;
            }
        }
    }

    /// <summary>
    /// Label scales: hot keys 1-224 fill their slot with the barcode; the Teraoka files carry the
    /// PLU code, price in cents and the barcode prefix; brands without a file format say so.
    /// </summary>
    public class LabelScaleTests
    {
        [Theory]
        [InlineData("5", 4)]
        [InlineData("224", 223)]
        [InlineData("", -1)]
        [InlineData("225", -1)]
        public void HotKey_FillsItsSlot(string key, int slot)
        {
            List<string> keys = Enumerable.Repeat("", 224).ToList();
            List<string> got = EBalance.SetHotKey(keys, key, "20123");
            for (int i = 0; i < 224; i++)
                Assert.Equal(i == slot ? "20123" : "", got[i]);
        }

        private static List<EbObj> Items()
        {
            return new List<EbObj>
            {
                new EbObj { Item_SubNo = "123", Item_name = "红烧排骨套餐饭盒", Item_Price = 9.5m, Item_Flag = "01", PRCode = "21" },
                new EbObj { Item_SubNo = "1234567", Item_name = "ABC", Item_Price = 5m, Item_Flag = "02", PRCode = "22" },
            };
        }

        [Theory]
        [InlineData(EbType.SiGangTop2000, "plu.scl", "000123" + "0" + "000950" + "01" + "21" + "00123" + "000000001" + "红烧排骨套餐饭" + "@ @",
                                                   "234567" + "1" + "000500" + "01" + "22" + "34567" + "000000001" + "ABC" + "@ @")]
        [InlineData(EbType.SiGangHappy2000, "plu.txt", "00000123,红烧排骨套餐饭,9.50,0,2100123,1,1,,",
                                                     "00034567,ABC,5.00,1,2234567,1,1,,")]
        public void Teraoka_FileRows(EbType type, string file, string row1, string row2)
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fplu" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            try
            {
                BizResult r = EBalance.ExportData(type, System.IO.Path.Combine(dir, "plu.txt"), Items());
                Assert.True(r.bResult, r.errMsg);
                Assert.Equal(new[] { row1, row2 }, System.IO.File.ReadAllLines(System.IO.Path.Combine(dir, file), System.Text.Encoding.Default));
            }
            finally
            {
                System.IO.Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void BrandWithoutFileFormat_SaysSo()
        {
            BizResult r = EBalance.ExportData(EbType.YouSheng, "plu.txt", Items());
            Assert.False(r.bResult);
            Assert.Equal("此电子秤不支持导出文件", r.errMsg);
        }

        [Fact]
        public void Digi_NameWithAComma_KeepsTheColumns()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fdigi" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                List<EbObj> items = Items();
                items[1].Item_name = "A,B";
                Assert.True(EBalance.ExportData(EbType.DingJian, file, items).bResult);
                Assert.StartsWith("2,\"A,B\",34567,34567,", System.IO.File.ReadAllLines(file, System.Text.Encoding.Default)[1]);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }

    /// <summary>
    /// Rows of a network kitchen ticket or bill (IpBWPrinter, IpBYPrinter) from its template
    /// entries, on a 58 mm ticket of 32 characters.
    /// </summary>
    public class NetworkTicketRowsTests
    {
        private sealed class BwTicket : IpBWPrinter
        {
            public List<string> Lay(pos_printdetailParam dish, string rule, int i, params PosPrintDetail[] details)
            {
                List<PRows> rows = new List<PRows>();
                GetPrintText(details.ToList(), ref rows, dish, null, rule, i, true);
                return rows.Select(r => r.PrintText).ToList();
            }
        }

        private sealed class ByTicket : IpBYPrinter
        {
            public List<string> Lay(pos_printdetailParam dish, string rule, int i, params PosPrintDetail[] details)
            {
                List<PRows> rows = new List<PRows>();
                GetPrintText(details.ToList(), ref rows, dish, rule, i, true);
                return rows.Select(r => r.PrintText).ToList();
            }
        }

        private static PosPrintDetail Entry(string tag, string name)
        {
            return new PosPrintDetail { PrintTag = tag, PrintName = name, isPrint = true, fontSize = "小号字体" };
        }

        /// <summary>
        /// Under rule "3" (one ticket per dish class) the title prints with the first dish of the
        /// ticket only, not again before each further dish.
        /// </summary>
        [Theory]
        [InlineData("IpBWPrinter", 0, 1)]
        [InlineData("IpBWPrinter", 1, 0)]
        [InlineData("IpBYPrinter", 0, 1)]
        [InlineData("IpBYPrinter", 1, 0)]
        public void RuleThree_PrintsTheTitleOncePerTicket(string printer, int i, int titles)
        {
            PosPrintDetail title = Entry("title", "厨打单");
            pos_printdetailParam dish = new pos_printdetailParam { item_name = "米饭", sub_qty = 1m };
            List<string> rows = printer == "IpBWPrinter" ? new BwTicket().Lay(dish, "3", i, title) : new ByTicket().Lay(dish, "3", i, title);

            Assert.Equal(titles, rows.Count(r => r.Contains("厨打单")));
        }

        /// <summary>
        /// A bill whose first entry is not the pre-bill title prints the receivable amount, not the
        /// text of the row before it.
        /// </summary>
        [Fact]
        public void Receivable_OfABill_PrintsTheAmount()
        {
            pos_printdetailParam bill = new pos_printdetailParam { printData = new pos_printdeta { ysCount_amt = 12m } };

            List<string> rows = new BwTicket().Lay(bill, "2", 0, Entry("title", "消费单"), Entry("Receivable", "应收"));

            Assert.Equal(new List<string> { "消费单", "应收总金额:12.00" }, rows);
        }

        /// <summary>
        /// A field longer than two lines is split into as many 32-character rows as it needs.
        /// </summary>
        [Fact]
        public void LongField_IsSplitIntoFullRows()
        {
            string text = new string('a', 70);
            pos_printdetailParam bill = new pos_printdetailParam { printData = new pos_printdeta { xpbt1 = text } };

            List<string> rows = new BwTicket().Lay(bill, "2", 0, Entry("xpbt1", "note"));

            Assert.Equal(new List<string> { ("note:" + text).Substring(0, 32), ("note:" + text).Substring(32, 32), ("note:" + text).Substring(64) }, rows);
        }
    }

    /// <summary>
    /// A slip printed through the driver ends with its text code, a comma list of character codes
    /// (the cut command, e.g. "27,105"); each number is drawn as the character it codes.
    /// </summary>
    public class DriverSlipTests
    {
        [Fact]
        public void TextCode_OfMultiDigitCodes_IsDrawn()
        {
            DrivePrint slip = new DrivePrint("", new List<PrintText>(), null, "72,78");
            using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(283, 60))
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(page))
            {
                g.Clear(System.Drawing.Color.White);
                System.Drawing.Printing.PageSettings ps = new System.Drawing.Printing.PageSettings();
                ps.PaperSize = new System.Drawing.Printing.PaperSize("slip", 283, 12897);
                typeof(DrivePrint).GetMethod("printdoc_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slip,
                    new object[] { null, new System.Drawing.Printing.PrintPageEventArgs(g, System.Drawing.Rectangle.Empty, System.Drawing.Rectangle.Empty, ps) });

                bool drawn = false;
                for (int x = 0; x < page.Width && !drawn; x++)
                    for (int y = 0; y < page.Height && !drawn; y++)
                        drawn = page.GetPixel(x, y).R < 128;
                Assert.True(drawn);
            }
        }
    }
}
