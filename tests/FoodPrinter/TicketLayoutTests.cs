using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.Device;
using Xunit;

namespace BackEnd.Tests.FoodPrinter
{
    /// <summary>
    /// A kitchen ticket laid out from its style template (053 PrintCommon.LoadStyle, then IpBWPrinter's
    /// rows on a 58 mm ticket: 32 characters of 12 dots, 384 dots). No local server answers, so no
    /// dish tastes are added.
    /// </summary>
    public class TicketLayoutTests
    {
        private const string Template =
            "<div style=\"width:32;temp:58\">" +
            "<row id=\"title\"><td><span style=\"font-size:large\">厨打单</span></td></row>" +
            "<row id=\"brandNum\"><td><span style=\"font-size:small\">桌台:</span></td></row>" +
            "<row id=\"flow\" display=\"none\"><td><span style=\"font-size:small\">流水号:</span></td></row>" +
            "<row id=\"separateTop\"/>" +
            "<ul><li><div><span style=\"font-size:small\">菜品</span><span style=\"line-feed:1\">口味</span>" +
            "<span style=\"display:none\">退品</span><span style=\"display:none\">备注:</span></div>" +
            "<div><span style=\"\" formatstring=\"F0\">数量</span><span style=\"\">单位</span>" +
            "<span style=\"display:none\" formatstring=\"F2\">单价</span><span style=\"display:none\" formatstring=\"F2\">原价</span></div></li></ul>" +
            "<row id=\"bottom-total\"><div><span>合计</span><span style=\"font-size:small\" formatstring=\"F0\">数量</span>" +
            "<span style=\"display:none\" formatstring=\"F2\">金额</span></div></row>" +
            "</div>";

        private sealed class Ticket : IpBWPrinter
        {
            /// <summary>
            /// Lays out the dishes as PrintOut does: rule "1" gives each dish its own ticket, rules "2"
            /// and "3" put them on one ticket whose totals follow the last dish. Tickets are joined by "#".
            /// </summary>
            public string Lay(PrintType type, string rule, params pos_printdetailParam[] dishes)
            {
                PosPrinter printer = new PosPrinter();
                new PrintCommon().LoadStyle(Template, ref printer);
                List<string> tickets = new List<string>();
                List<PRows> rows = new List<PRows>();
                for (int i = 0; i < dishes.Length; i++)
                {
                    bool end = rule == "1" || i == dishes.Length - 1;
                    GetPrintText(type, printer.printDetails, ref rows, dishes[i], rule, i, end, "A1");
                    if (end)
                    {
                        tickets.Add(string.Join("|", rows.Select(r => r.PrintText + "@" + r.nOrgx)));
                        rows = new List<PRows>();
                    }
                }
                return string.Join("#", tickets);
            }
        }

        private static pos_printdetailParam Dish(string name, decimal qty)
        {
            return new pos_printdetailParam { item_name = name, sub_qty = qty, real_prc = 10m, unit_no = "份", create_date = new DateTime(2024, 1, 1, 12, 0, 0) };
        }

        private const string Rule = "--------------------------------@0";

        /// <summary>
        /// The title is centred by its printed width (large font: 24 dots a character) and marks a
        /// production ticket as an added dish; the hidden flow row prints nothing; the dish column
        /// header and the header fields print once a ticket; dishes are numbered on the ticket and their
        /// quantity (with unit) sits under the column header; the total counts the dishes of the ticket.
        /// </summary>
        [Theory]
        [InlineData(PrintType.出品单, "2",
            "厨打单[加菜]@48|桌台:A1@0|" + Rule + "|  菜品@0|数量/单位@276|" + Rule + "|1.宫保鸡丁@0|2份@276|2.米饭@0|1份@276|总数量:3@0")]
        [InlineData(PrintType.DetailPrint, "1",
            "厨打单@120|桌台:A1@0|" + Rule + "|  菜品@0|数量/单位@276|" + Rule + "|1.宫保鸡丁@0|2份@276|总数量:2@0" +
            "#厨打单@120|桌台:A1@0|" + Rule + "|  菜品@0|数量/单位@276|" + Rule + "|1.米饭@0|1份@276|总数量:1@0")]
        public void GetPrintText_LaysOutTheTicketFromItsTemplate(PrintType type, string rule, string expected)
        {
            string ticket = new Ticket().Lay(type, rule, Dish("宫保鸡丁", 2m), Dish("米饭", 1m));

            Assert.Equal(expected, ticket);
        }

        /// <summary>
        /// Quantities and totals on the ticket: a whole number takes the template's decimal places
        /// (F0, F1, F2), any other keeps two, a value under 1 keeps its leading zero, and zero prints "0".
        /// </summary>
        [Theory]
        [InlineData(12, 0, "12")]
        [InlineData(12, 1, "12.0")]
        [InlineData(12.5, 0, "12.50")]
        [InlineData(0.5, 0, "0.50")]
        [InlineData(0, 2, "0")]
        public void CutQty_FormatsTheQuantity(double qty, int places, string expected)
        {
            Assert.Equal(expected, new PrintCommon().CutQty((decimal)qty, places));
        }
    }
}
