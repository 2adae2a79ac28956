using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.DBUtility;
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using MILELOR.Printer.Proxy;
using MILELOR.Printer;
using MILELOR.Utility;
using BackEnd.Tests.CentralService;
using BackEnd.Tests.FoodPOS;
using Xunit;
using Cloud = MILELOR.Cloud.POS.Model;

namespace BackEnd.Tests.Printer
{
    /// <summary>
    /// 009's print service as its main window opens it: 013's SrvProxy.StartPrintSrv with 009's config (its
    /// webHttp endpoint for 077's PrintSrv), in a domain of its own, at 127.0.0.1:18090 (the shipped PrintSrvPort
    /// 8090 is left to the program).
    /// </summary>
    public sealed class PrintHost : IDisposable
    {
        public const string Url = "http://127.0.0.1:18090/PrintSrv/Printer";
        private readonly AppDomain domain;

        public class Opener : MarshalByRefObject
        {
            public string Open(int port)
            {
                string errMsg = string.Empty;
                return new SrvProxy().StartPrintSrv("127.0.0.1", port, ref errMsg) ? null : errMsg;
            }
        }

        public PrintHost()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            domain = AppDomain.CreateDomain("009", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = Path.Combine(dir, "MILELOR.Printer.exe.config") });
            Opener opener = (Opener)domain.CreateInstanceAndUnwrap(typeof(Opener).Assembly.FullName, typeof(Opener).FullName);
            string error = opener.Open(18090);
            if (error != null) throw new InvalidOperationException(error);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
        }
    }

    /// <summary>
    /// The kitchen-print service (009 host, 013 SrvProxy, 077 PrintSrv): a sale that a till posts to
    /// PrintSrv.Printer lands in the order database as a pending order that the print loop picks up
    /// (BizOrderManage.SelectMaster), on the base schema that 009 ships, upgraded by the program's
    /// own BizUpgrade as at start.
    /// </summary>
    [Collection("PosData")]
    public class PrintServiceTests : PosDataTest, IClassFixture<PrintHost>, IClassFixture<CentralServer>
    {
        private static readonly string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));

        public PrintServiceTests()
        {
            foreach (var db in new[] { new { op = DbOperate.Down, file = "Down.sql" }, new { op = DbOperate.Up, file = "Up.sql" } })
            {
                Exec(db.op, File.ReadAllText(Path.Combine(root, "009_MILELORPrinter", "PosData", db.file)));
            }
            new BizUpgrade().Updata();
        }

        private static string Sale(string sheetNo, string sheetType = null)
        {
            var sale = new saleUpdata
            {
                master = new pos_master { softid = 7, sheet_no = sheetNo, sheet_type = sheetType, branch_no = "000", oper_date = new DateTime(2026, 12, 14, 12, 0, 0), real_amt = 18, order_state = "0" },
                detail = new List<pos_detail> { new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_name = "noodles", sub_qty = 2, real_prc = 9, oper_date = "2026-12-14 12:00:00" } },
                pay = new List<pos_pay> { new pos_pay { softid = "7", sheet_no = sheetNo, sheet_sort = 1, pay_way = "RMB", pay_amt = 18, oper_date = "2026-12-14 12:00:00" } },
            };
            var up = new PosUpDataParam { softId = "7", upInfo = "Sale", updata = JsonHelp.ToString(new List<saleUpdata> { sale }) };
            return IOEDString.Request(JsonHelp.ToString(up), "SVRKEY01");
        }

        /// <summary>
        /// Posts the body to the service with the length, md5 and key in the path, as 058's Post.Sender does,
        /// and gives its reply (a JSON string) as text.
        /// </summary>
        private static string Post(string body, string length = null, string md5 = null)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(PrintHost.Url + "/" + (length ?? bytes.Length.ToString()) + "&" + (md5 ?? HashEncode.GetMD5(body)) + "&key");
            req.Method = "POST";
            req.ContentType = "application/x-www-form-urlencoded";
            using (Stream s = req.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            using (StreamReader r = new StreamReader(req.GetResponse().GetResponseStream()))
                return JsonHelp.ToObject<string>(r.ReadToEnd());
        }

        /// <summary>
        /// The till's own post (036 BizPrint): 058's Post.Sender to the service's PrintSrv/Printer address.
        /// </summary>
        [Fact]
        public void Printer_StoresThePostedSaleAsAPendingOrder()
        {
            string sale = Sale("00700126121400001");
            string reply = JsonHelp.ToObject<string>(MILELOR.Utility.Post.Sender(PrintHost.Url, "key", HashEncode.GetMD5(sale), "json=" + sale));

            Result result = JsonHelp.ToObject<Result>(reply);
            Assert.True(result.bResult, reply);
            DataTable pending = BizOrderManage.SelectMaster(7);
            Assert.Equal("00700126121400001", Assert.Single(pending.Rows.Cast<DataRow>())["sheet_no"]);
            DataTable items = new BizOrderManage().SelectPosDetailNew("7", "00700126121400001");
            Assert.Equal("noodles", Assert.Single(items.Rows.Cast<DataRow>())["item_name"]);
        }

        /// <summary>
        /// A request the service can't read stores nothing: a wrong checksum comes back as the
        /// check's error code, a bad length as the error's text, and a body cut short of its
        /// declared length fails the checksum.
        /// </summary>
        [Theory]
        [InlineData("md5", ErrorCode.LoginError3)]
        [InlineData("length", null)]
        [InlineData("short", ErrorCode.LoginError3)]
        public void Printer_RefusesABadRequest(string fault, ErrorCode? code)
        {
            string body = Sale("00700126121400002");
            string reply;
            if (fault == "md5") reply = Post(body, md5: HashEncode.GetMD5(body + "x"));
            else if (fault == "length") reply = Post(body, length: "-1");
            else reply = Post(body.Substring(0, body.Length - 4), length: body.Length.ToString(), md5: HashEncode.GetMD5(body));

            if (code == null)
            {
                Assert.Contains("strLength", reply);
            }
            else
            {
                Result result = JsonHelp.ToObject<Result>(reply);
                Assert.False(result.bResult);
                Assert.Equal(((int)code).ToString(), result.errMsg);
            }
            Assert.Empty(BizOrderManage.SelectMaster(7).Rows);
        }

        /// <summary>
        /// The print loop's batch (009 PrintThread): a dish no kitchen takes is marked "不厨打" and
        /// the order is archived as printed; a dish whose kitchen's network printer doesn't answer
        /// is marked unprinted with the reason, and the order stays pending for the next round.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RunInThread_ArchivesOnlyAFullyHandledOrder(bool kitchen)
        {
            const string sheet = "00700126121400003";
            string sale = Sale(sheet);
            Assert.True(JsonHelp.ToObject<Result>(Post(sale)).bResult);
            SysPara.BranchNo = "000101";
            if (kitchen)
            {
                Exec(DbOperate.Down,
                    "insert into bi_item(softid,item_id,item_name,cls_no,unit_no) values(7,11,'noodles','01','bowl')",
                    "insert into bi_cookroom_setup(softid,sect_no,cls_no,cookroom_no) values(7,'01','01','001')",
                    "insert into bi_cookroom(softid,cookroom_no,cookroom_name,branch_no,print_no,cookroom_rule,print_num,print_type,print_id) values(7,'001','hot','0001','1','1',1,'02','127.0.0.2')");
            }
            var finished = new List<string>();
            Action<string, string> onFinish = (softid, sheetno) => finished.Add(sheetno);
            PrintThread.AddGridViewFinish += onFinish;
            try
            {
                new PrintThread().RunInThread(BizOrderManage.SelectMaster(7));
            }
            finally
            {
                PrintThread.AddGridViewFinish -= onFinish;
            }

            DataRow item = Assert.Single(BizOrderManage.SelectPosItems("7", sheet).Rows.Cast<DataRow>().Concat(BizOrderManage.SelectPosItemsbak("7", sheet).Rows.Cast<DataRow>()));
            if (kitchen)
            {
                Assert.Equal("0|打印机连接失败", item["order_state"] + "|" + item["order_msg"]);
                Assert.Equal(sheet, Assert.Single(BizOrderManage.SelectMaster(7).Rows.Cast<DataRow>())["sheet_no"]);
                Assert.Empty(finished);
            }
            else
            {
                Assert.Equal("1|不厨打", item["order_state"] + "|" + item["order_msg"]);
                Assert.Empty(BizOrderManage.SelectMaster(7).Rows);
                Assert.Equal("1", Assert.Single(BizOrderManage.SelectMasterbak(7).Rows.Cast<DataRow>())["order_state"]);
                Assert.Equal(new[] { sheet }, finished);
            }
        }

        /// <summary>
        /// A kitchen whose network printer doesn't answer hands its dishes to its backup kitchen (cookroom_no2); a
        /// backup with no printer set prints nothing, so the dish stays unprinted and the order pending for the next
        /// round.
        /// </summary>
        [Fact]
        public void RunInThread_KeepsTheOrderPending_WhenTheBackupKitchenHasNoPrinter()
        {
            const string sheet = "00700126121400005";
            Assert.True(JsonHelp.ToObject<Result>(Post(Sale(sheet))).bResult);
            SysPara.BranchNo = "000101";
            Exec(DbOperate.Down,
                "insert into bi_item(softid,item_id,item_name,cls_no,unit_no) values(7,11,'noodles','01','bowl')",
                "insert into bi_cookroom_setup(softid,sect_no,cls_no,cookroom_no) values(7,'01','01','001')",
                "insert into bi_cookroom(softid,cookroom_no,cookroom_name,branch_no,print_no,cookroom_rule,print_num,print_type,print_id,cookroom_no2) values(7,'001','hot','0001','1','1',1,'02','127.0.0.2','002')",
                "insert into bi_cookroom(softid,cookroom_no,cookroom_name,branch_no,print_no,cookroom_rule,print_num,print_type,print_id) values(7,'002','cold','0001','1','1',1,'02','')");

            new PrintThread().RunInThread(BizOrderManage.SelectMaster(7));

            DataRow item = Assert.Single(BizOrderManage.SelectPosItems("7", sheet).Rows.Cast<DataRow>());
            Assert.Equal("0|备用厨打方案未设置打印机", item["order_state"] + "|" + item["order_msg"]);
            Assert.Equal(sheet, Assert.Single(BizOrderManage.SelectMaster(7).Rows.Cast<DataRow>())["sheet_no"]);
        }

        /// <summary>
        /// 009's job: the style screen, opened on format 01 as the main window opens it, saves the format's
        /// layout (its sheetstyle file; the upload that would store it needs the central service); the format
        /// comes to the kitchen as the central service hands it down (bi_printinfo, in the key the printer
        /// reads); a sale posted to the running PrintSrv is printed in that layout by the print loop on the
        /// kitchen's network printer, a listener on 127.0.0.3:9100, and the order is archived.
        /// </summary>
        [Fact]
        public void PostedSale_IsPrintedInTheLayoutSavedOnTheStyleScreen()
        {
            const string sheet = "00700126121400004";
            StyleSavedForTheKitchen();

            string ticket = KitchenTicket("127.0.0.3", () => Assert.True(JsonHelp.ToObject<Result>(Post(Sale(sheet, "11"))).bResult));

            Assert.Contains("厨 打 单", ticket);
            Assert.Contains("单号:" + sheet + "\r\n", ticket);
            Assert.Contains("1.noodles", ticket);
            Assert.Contains("总数量:2\r\n", ticket);
            DataRow item = Assert.Single(BizOrderManage.SelectPosItemsbak("7", sheet).Rows.Cast<DataRow>());
            Assert.Equal("1|打印成功", item["order_state"] + "|" + item["order_msg"]);
        }

        /// <summary>
        /// A kitchen that prints by station (rule 3) gives each class of its dishes a ticket of its own; a class whose
        /// code holds a letter is a station like any other.
        /// </summary>
        [Fact]
        public void PostedSale_KitchenByStation_PrintsTheTicketOfALetteredClass()
        {
            const string sheet = "00700126121400006";
            StyleSavedForTheKitchen();
            Exec(DbOperate.Down,
                "update bi_item set cls_no='A1' where softid=7",
                "update bi_cookroom_setup set cls_no='A1' where softid=7",
                "update bi_cookroom set cookroom_rule='3' where softid=7");

            string ticket = KitchenTicket("127.0.0.3", () => Assert.True(JsonHelp.ToObject<Result>(Post(Sale(sheet, "11"))).bResult));

            Assert.Contains("单号:" + sheet + "\r\n", ticket);
            Assert.Contains("1.noodles", ticket);
        }

        /// <summary>
        /// A Cloud till's kitchen order: the till logs in online through the central-service replacement (company 7,
        /// whose session key, as the login hands it out, is the one the path carries) and sends its sale with kitchen
        /// printing on (036 BizPrint, as 019's sale screens do); 009's service takes it and the print loop prints it on
        /// the kitchen's network printer, a listener on 127.0.0.3:9100.
        /// </summary>
        [Fact]
        public void OnlineCloudTill_KitchenOrder_IsPrinted()
        {
            const string sheet = "00017526121400006";
            StyleSavedForTheKitchen();
            CentralServer.Company(7);
            CloudTerminal.Online();
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            try
            {
                Assert.True(CloudTerminal.Login(7, "1002", "123").bResult);
                var master = new Cloud.pos_master { softid = "7", sheet_no = sheet, sheet_type = "11", branch_no = "0001", oper_date = "2026-12-14 12:00:00", real_amt = 18 };
                var details = new List<Cloud.pos_detail> { new Cloud.pos_detail { softid = "7", sheet_no = sheet, sheet_sort = 1, item_id = 11, item_name = "noodles", sub_qty = 2, real_prc = 9, oper_date = "2026-12-14 12:00:00" } };
                Xml.SaveConfig(new Cloud.SetupSet { setupFoodSet = new Cloud.SetupFoodSet { IsKitchenPrint = true, KitchenPrintIp = "127.0.0.1", KitchenPrintPort = "18090" } });
                Cloud.Result sent = new MILELOR.Cloud.POS.BLL.BizPrint().KitchenPrintData(master, details, new List<Cloud.pos_pay>(), new List<Cloud.pos_detailtaste>());
                File.Delete(config);
                Assert.True(sent.bResult, sent.errMsg);

                string ticket = KitchenTicket("127.0.0.3", () => { });

                Assert.Contains("单号:" + sheet + "\r\n", ticket);
                Assert.Contains("1.noodles", ticket);
            }
            finally
            {
                File.Delete(config);
                CloudTerminal.Offline();
            }
        }

        /// <summary>
        /// The kitchen as 009 holds it: format 01 with the layout its style screen saves (opened on it as the main window
        /// opens it; the upload that would store it needs the central service, so it is stored as the service hands it
        /// down, in the key the printer reads), the dish and the kitchen whose network printer is at 127.0.0.3:9100.
        /// </summary>
        private static void StyleSavedForTheKitchen()
        {
            Exec(DbOperate.Down,
                "insert into bi_printinfo(softid,print_no,print_name,temp_type,temp_len) values(7,'01','hot','58',32)",
                "insert into bi_item(softid,item_id,item_name,cls_no,unit_no) values(7,11,'noodles','01','bowl')",
                "insert into bi_cookroom_setup(softid,sect_no,cls_no,cookroom_no) values(7,'01','01','001')",
                "insert into bi_cookroom(softid,cookroom_no,cookroom_name,branch_no,print_no,cookroom_rule,print_num,print_type,print_id,print_model) values(7,'001','hot','0001','01','1',1,'02','127.0.0.3','智百威 ZBW325-L')");
            SysPara.softid = 7;
            SysPara.BranchNo = "000101";
            string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sheetstyle", "01_58_32.xml");
            File.Delete(saved);
            using (FrmStyleSet screen = new FrmStyleSet("01"))
            using (Timer closer = new Timer { Interval = 200 })
            {
                screen.Show();
                closer.Tick += (s, e) => { foreach (Form message in Application.OpenForms.OfType<FrmMessage>().ToList()) message.Close(); };
                closer.Start();
                Control save = screen.Controls.Find("btnDealOff", true).Single();
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(save, new object[] { EventArgs.Empty });
            }
            var layout = new System.Xml.XmlDocument();
            layout.Load(saved);
            File.Delete(saved);
            Assert.True(BizCookroomManage.SavePrintFormat(new bi_printinfoParam { softid = 7, print_no = "01", print_text = IOEDString.Request(layout.InnerXml, "<STYLE_DECRYPT_KEY>"), temp_len = 32 }));
        }

        /// <summary>
        /// Runs send, then the print loop's round (009 PrintThread) with a kitchen's network printer listening at ip:9100;
        /// the ticket it received.
        /// </summary>
        private static string KitchenTicket(string ip, Action send)
        {
            var printer = new TcpListener(IPAddress.Parse(ip), 9100);
            printer.Start();
            try
            {
                Task<string[]> ticket = Tickets(printer, 1);
                send();
                new PrintThread().RunInThread(BizOrderManage.SelectMaster(7));
                Assert.True(ticket.Wait(10000));
                return ticket.Result[0];
            }
            finally
            {
                printer.Stop();
            }
        }

        /// <summary>The next count tickets the kitchen's printer receives, one a connection.</summary>
        private static Task<string[]> Tickets(TcpListener printer, int count)
        {
            return Task.Run(() => Enumerable.Range(0, count).Select(i =>
            {
                using (TcpClient client = printer.AcceptTcpClient())
                using (var sent = new MemoryStream())
                {
                    client.GetStream().CopyTo(sent);
                    return Encoding.Default.GetString(sent.ToArray());
                }
            }).ToArray());
        }

        /// <summary>
        /// The main window's job with the kitchen's printer at 127.0.0.3:9100 listening for count tickets: the screens
        /// opened by open take the steps, the last of which waits for the tickets and the round that archives them.
        /// </summary>
        private static string[] MainWindowTickets(int count, Func<Form> open, Func<Task<string[]>, ScreenSteps> steps)
        {
            var printer = new TcpListener(IPAddress.Parse("127.0.0.3"), 9100);
            printer.Start();
            try
            {
                Task<string[]> tickets = Tickets(printer, count);
                steps(tickets).Wait("the tickets printed and the orders archived", () => tickets.IsCompleted && BizOrderManage.SelectMaster(7).Rows.Count == 0)
                    .Run(open, 60);
                return tickets.Result;
            }
            finally
            {
                printer.Stop();
            }
        }

        private static ScreenSteps Steps()
        {
            return new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
        }

        /// <summary>
        /// 订单查询's 重打 (009 FrmOrderList, opened from the main window): the two printed orders ticked there go back
        /// to the main window's print round, which prints them again on the kitchen's printer.
        /// </summary>
        [Fact]
        public void OrderList_PrintAgain_TheTickedOrdersPrintAgain()
        {
            string[] sheets = { "00700126121400007", "00700126121400008" };
            StyleSavedForTheKitchen();
            KitchenTicket("127.0.0.3", () => { foreach (string sheet in sheets) Assert.True(JsonHelp.ToObject<Result>(Post(Sale(sheet, "11"))).bResult); });
            Assert.Equal(2, BizOrderManage.SelectMasterbak(7).Rows.Count);

            Func<DataGridView> grid = () => ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmOrderList"), "dgvPrintFinish");
            string[] again = MainWindowTickets(2, () => new FrmMain(), tickets => Steps()
                .Do("订单查询", () => ScreenSteps.Field<Button>(ScreenSteps.Open("FrmMain"), "btnOrders").PerformClick())
                .Wait("the printed orders", () => ScreenSteps.Open("FrmOrderList") != null && grid().Rows.Count == 2)
                .Do("both ticked, 重打", () =>
                {
                    foreach (DataGridViewRow row in grid().Rows) row.Cells["cCheck"].Value = true;
                    ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmOrderList"), "btnPrintAgain"));
                })
                .Do("closed", () => ScreenSteps.Open("FrmOrderList").Close()));

            foreach (string sheet in sheets) Assert.Contains(again, t => t.Contains("单号:" + sheet + "\r\n"));
        }

        /// <summary>The login as the loading window opens it (which it hides).</summary>
        private static FrmLogin LoginFromTheLoadingWindow(out FrmLogin login)
        {
            Form loading = new Form();
            Assert.NotEqual(IntPtr.Zero, loading.Handle);
            return login = new FrmLogin(loading);
        }

        /// <summary>
        /// A fresh 009's online login (FrmLogin against the central-service replacement) downloads what the back office
        /// set up, as the Cloud logins do (044 BizDownData in 009's FrmDownData): the operator, the format, the dish and
        /// the kitchen that takes its class; the main window it opens then prints a till's order by them on the
        /// kitchen's printer.
        /// </summary>
        [Fact]
        public void FreshOnlineLogin_DownloadsTheKitchen_ByWhichAnOrderPrints()
        {
            const string sheet = "00700126121400009";
            // The format's layout as the style screen saves it, moved from here to the back office's store.
            StyleSavedForTheKitchen();
            string layout = Column(Select(DbOperate.Down, "select print_text from bi_printinfo where softid=7"), "print_text");
            Exec(DbOperate.Down, "delete from bi_printinfo", "delete from bi_item", "delete from bi_cookroom", "delete from bi_cookroom_setup");
            CentralServer.Company(7);
            CentralServer.Sql(
                "insert or replace into bi_item(softid,item_id,item_name,unit_no,cls_no,item_status) values(7,11,'noodles','bowl','01','1')",
                "insert or replace into bi_printinfo(softid,print_no,print_name,print_text,temp_type,temp_len) values(7,'01','hot','" + layout + "','58',32)",
                "insert or replace into bi_cookroom(softid,cookroom_no,cookroom_name,branch_no,print_no,cookroom_rule,print_num,print_type,print_id,print_model) values(7,'001','hot','0001','01','1',1,'02','127.0.0.3','智百威 ZBW325-L')",
                "insert or replace into bi_cookroom_setup(softid,sect_no,cls_no,cookroom_no) values(7,'01','01','001')",
                "insert or ignore into cm_trans(softid,table_id) values(-1,'bi_printinfo'),(-1,'bi_cookroom'),(-1,'bi_cookroom_setup')");
            SysPara.svrAddr = CentralServer.Url;
            SysPara.Net = true;
            FrmLogin login = null;
            string[] tickets;
            try
            {
                tickets = MainWindowTickets(1, () => LoginFromTheLoadingWindow(out login), printed => Steps()
                    .Do("log in", () =>
                    {
                        ScreenSteps.Field<TextBox>(login, "txtSoftid").Text = "7";
                        ScreenSteps.Field<TextBox>(login, "txtUser").Text = "1002";
                        ScreenSteps.Field<TextBox>(login, "txtPwd").Text = "123";
                        ScreenSteps.Field<Button>(login, "btnLogin").PerformClick();
                    })
                    .Wait("the main window", () => ScreenSteps.Open("FrmMain") != null)
                    .Do("a till's order", () => Assert.True(JsonHelp.ToObject<Result>(Post(Sale(sheet, "11"))).bResult)));
            }
            finally
            {
                SysPara.Net = false;
                SysPara.svrAddr = null;
            }

            Assert.Contains("单号:" + sheet + "\r\n", Assert.Single(tickets));
            Assert.Contains("1.noodles", tickets[0]);
            Assert.Equal("1002", Column(Select(DbOperate.Down, "select oper_id from sys_oper where softid=7"), "oper_id"));
        }

        /// <summary>
        /// Opens the print service as 009's main window does (SrvProxy.StartPrintSrv, 009's config, in a domain
        /// of its own) and reads the print formats twice on that thread, as the style screen opened next does.
        /// </summary>
        public class MainWindow : MarshalByRefObject
        {
            public int OpenThenReadFormats(int port)
            {
                string errMsg = string.Empty;
                if (!new SrvProxy().StartPrintSrv("127.0.0.1", port, ref errMsg)) throw new InvalidOperationException(errMsg);
                return BizCookroomManage.SelectPrintStyle(7).Rows.Count + BizCookroomManage.SelectPrintStyle(7, "01").Rows.Count;
            }
        }

        /// <summary>
        /// Opening the service leaves its thread free to use the database: both reads that follow find the
        /// format (under Mono the host's Open left a transaction behind, which the first read joined and
        /// which locked the second out).
        /// </summary>
        [Fact]
        public void StartPrintSrv_LeavesItsThreadFreeToReadTheDatabase()
        {
            Exec(DbOperate.Down, "insert into bi_printinfo(softid,print_no,print_name,temp_type,temp_len) values(7,'01','hot','58',32)");
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain("009 main window", null, new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = Path.Combine(dir, "MILELOR.Printer.exe.config") });
            try
            {
                var window = (MainWindow)domain.CreateInstanceAndUnwrap(typeof(MainWindow).Assembly.FullName, typeof(MainWindow).FullName);
                Assert.Equal(2, window.OpenThenReadFormats(18092));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Telnet_TellsWhetherAPortAnswers(bool listening)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            if (!listening) listener.Stop();
            try
            {
                Assert.Equal(listening, SrvProxy.Telnet("127.0.0.1", port));
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
