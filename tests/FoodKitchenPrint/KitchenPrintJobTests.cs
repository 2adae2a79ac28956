using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer;
using MILELOR.Food.Printer.BLL;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodKitchenPrint
{
    /// <summary>
    /// The kitchen-print program's job against the Food POS server: the till sends a dish to the kitchen,
    /// 022's print pass (FrmPrintShow.StartTask, as FrmMain runs it) fetches the waiting slips, prints
    /// each section's slip to the printer the section was given on 022's section screen, and marks the
    /// slip and its dishes printed ("1") or not ("0", with the reason) on the server. A listener on port
    /// 9100 of this machine stands for the network printer.
    /// </summary>
    [Collection("Food POS server")]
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

        private readonly TcpListener printer = new TcpListener(IPAddress.Loopback, 9100);
        private readonly MemoryStream printed = new MemoryStream();

        public KitchenPrintJobTests()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.operId = "2201";
            SysParam.Jh = "01";
            printer.Start();
            new Thread(() =>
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
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            printer.Stop();
        }

        /// <summary>
        /// Back-office data: the dish, the section that cooks it, the table, and the kitchen-slip style; then the
        /// section's printer and slip style saved as 022's section screen saves them ("type|style").
        /// </summary>
        private static void Section(string cbNo, int itemId, string itemName, string drNo, string printerIp)
        {
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert into bi_cbinfo (softid, branch_jg, cb_no, cb_sort, cb_type, cb_name) values (1, '0001', @cb_no, 1, '1', @cb_no);"
                + "insert into bi_item (softid, item_id, item_subno, item_name, unit_no, sale_prc, print_flag) values (1, @item_id, @item_id, @item_name, 'PC', 10, '1');"
                + "insert into bi_cookroom_setup (softid, branch_no, item_id, cb_no, setup_type) values (1, '0001', @item_id, @cb_no, '1');"
                + "insert into bi_deskroom (softid, branch_jg, dr_no, dr_name, salearea_no, drtype_no, dr_sort, dr_status) values (1, '0001', @dr_no, @dr_no, '22', '01', 1, '01');"
                + "replace into bi_printinfo (softid, print_no, print_name, print_text, print_status, print_type, print_len, print_style) values (1, 'P22', 'KD', @text, '01', '58', 32, '22');",
                new[] { new MySqlParameter("@cb_no", cbNo), new MySqlParameter("@item_id", itemId), new MySqlParameter("@item_name", itemName),
                    new MySqlParameter("@dr_no", drNo), new MySqlParameter("@text", IOEDString.Request(Template, "<print-style-key>")) });
            BizResult saved = new BizCookroomManage().SavePrintProject(new bi_cookroomParam
            {
                cb_no = cbNo, print_style = (int)PrintType.BillDetail + "|P22", cookroom_rule = "2", print_num = 1, print_line = 0,
                print_type = "02", print_id = printerIp, print_model = "示例 XP325-L", print_name = "", print_port = "", cut_cmd = "", baud_rate = "", databits = -1, stopbits = -1
            });
            Assert.True(saved.bResult, saved.errMsg);
        }

        private string PrintPass()
        {
            using (FrmPrintShow show = new FrmPrintShow())
            {
                show.CreateControl();
                show.StartTask();
            }
            Thread.Sleep(300);
            lock (printed) return Encoding.ASCII.GetString(printed.ToArray());
        }

        private static DataTable Stored(string sql, string sheetNo)
        {
            return DBHelperMySQL.QueryTable(sql, new[] { new MySqlParameter("@sheet_no", sheetNo) });
        }

        [Fact]
        public void ADishSentToTheKitchenPrintsOnItsSectionsPrinterAndIsMarkedPrinted()
        {
            Section("K22", 22001, "KUNGPAO", "T22A", "127.0.0.1");
            string sheetNo = TillOrder.Send("T22A", 22001, "KUNGPAO", 2m);

            Assert.Contains("KUNGPAO", PrintPass());
            DataRow slip = Stored("select print_flag, print_type from pos_printmaster where softid=1 and sheet_no=@sheet_no", sheetNo).Rows[0];
            DataRow dish = Stored("select print_flag, print_num, print_memo, cb_no from pos_printdetail where softid=1 and sheet_no=@sheet_no", sheetNo).Rows[0];
            Assert.Equal(new object[] { "1", "22" }, new[] { slip["print_flag"], slip["print_type"] });
            Assert.Equal(new object[] { "1", 1, "打印成功", "K22" }, new[] { dish["print_flag"], dish["print_num"], dish["print_memo"], dish["cb_no"] });
        }

        /// <summary>
        /// One slip with dishes of two sections whose codes start alike ("K3" and "K33"): each dish goes
        /// to its own section's printer only, so the dish of K33, which has no printer, prints nowhere.
        /// </summary>
        [Fact]
        public void EachDishOfASlipPrintsOnlyOnItsOwnSectionsPrinter()
        {
            Section("K3", 22003, "DUMPLING", "T22C", "127.0.0.1");
            Section("K33", 22033, "NOODLES", "T22D", "");
            TillOrder.Send("T22C", 22003, "DUMPLING", 1m, 22033, "NOODLES");

            string sent = PrintPass();

            Assert.Contains("DUMPLING", sent);
            Assert.DoesNotContain("NOODLES", sent);
        }

        /// <summary>
        /// A section given no network printer (and no backup) marks the dish "0" with the last reason
        /// and the slip "0"; nothing reaches the printer.
        /// </summary>
        [Fact]
        public void ASlipThatCannotPrintIsMarkedWithTheReason()
        {
            Section("K23", 22002, "MAPOTOFU", "T22B", "");
            string sheetNo = TillOrder.Send("T22B", 22002, "MAPOTOFU", 1m);

            Assert.DoesNotContain("MAPOTOFU", PrintPass());
            Assert.Equal("0", Stored("select print_flag from pos_printmaster where softid=1 and sheet_no=@sheet_no", sheetNo).Rows[0]["print_flag"]);
            DataRow dish = Stored("select print_flag, print_memo from pos_printdetail where softid=1 and sheet_no=@sheet_no", sheetNo).Rows[0];
            Assert.Equal(new object[] { "0", "厨部未设置备用打印机" }, new[] { dish["print_flag"], dish["print_memo"] });
        }
    }
}
