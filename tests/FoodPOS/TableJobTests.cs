using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.SimpleSaleReport;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The Food POS jobs behind the login, through the main screen (FrmMain, created as the login creates it once
    /// the licence and till checks have passed) and its own dialogs, against the real Food POS server on data the
    /// test enters: a sale area, a table type and tables, a dish class, dishes with a taste, a kitchen section with
    /// its slip style, cash as pay way, and bill and pre-bill layouts for the till's network printer (a listener on port 9100 of
    /// this machine stands for it). The till is set as its settings screen sets it: restaurant trade with tastes on
    /// the order screen.
    /// </summary>
    [Collection("Food POS server")]
    public partial class TableJobTests : IDisposable
    {
        /// <summary>A bill layout: title, table, bill number, the dishes, amount due, pay ways and amount paid.</summary>
        private const string BillLayout =
            "<div style=\"width:32;temp:58\">" +
            "<row id=\"title\"><td><span style=\"font-size:large\">BILL</span></td></row>" +
            "<row id=\"Sheet_no\"><td><span style=\"\">NO:</span></td></row>" +
            "<ul id=\"dishes\"><li><div><span style=\"font-size:small\">dish</span><span style=\"line-feed:1\">taste</span>" +
            "<span style=\"display:none\">ret</span></div>" +
            "<div><span style=\"\" formatstring=\"F0\">qty</span><span style=\"\">unit</span><span style=\"\" formatstring=\"F2\">prc</span></div></li></ul>" +
            "<bottom id=\"bottom-Receivable\"><td><span style=\"\">DUE:</span></td></bottom>" +
            "<bottom id=\"bottom-NetReceipts\"><td><span style=\"\">PAID:</span></td></bottom>" +
            "</div>";

        private static bool entered;
        private readonly PosConfig settings = Utils.CopyValue(PosConfig.PosInstance);
        private readonly PosTrade trade = SysParam.Trade;
        private readonly StaticDelegate.StaCheckItemNothing oldCheck = StaticDelegate._StaCheckItemNothing;
        private readonly StaticDelegate.StaTCCheckItemNothing oldTCCheck = StaticDelegate._StaTCCheckItemNothing;
        private readonly StaticDelegate.InitPortMachine oldInitPort = StaticDelegate._InitPortMachine;
        private readonly StaticDelegate.AutomaticOrderDelegate oldAutoOrder = StaticDelegate._AutomaticOrderDlg;
        private readonly StaticDelegate.GetSheetNo oldSheetNo = StaticDelegate._GetSheetNo;
        private readonly StaticDelegate.DepditAmtAction oldDepdit = StaticDelegate._DepditAmtAction;
        private FrmMain main;

        public TableJobTests()
        {
            if (!entered)
            {
                entered = true;
                ScreenSteps.Sql("insert ignore into bi_branch(softid,branch_no,branch_name,branch_status) values(1,'0001',@p0,'01')", "总店");
                ScreenSteps.Sql("insert into bi_salearea(softid,branch_jg,salearea_no,salearea_name) values(1,'0001','A7',@p0)", "大厅");
                ScreenSteps.Sql("insert into bi_deskroom_type(softid,branch_jg,drtype_no,drtype_name,minman_nums,maxman_nums,use_flag) values(1,'0001','T7',@p0,0,0,'1')", "四人桌");
                foreach (string desk in new[] { "A711", "A712" })
                    ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001',@p0,@p0,'A7','T7',1,'01')", desk);
                ScreenSteps.Sql("insert into bi_cls(softid,cls_no,cls_name,parent_no,pos_disp,cls_sort,cb_no,output_flag) values(1,'77',@p0,'0','1',1,'07','1')", "热菜");
                foreach (int item in new[] { 7711, 7712 })
                {
                    ScreenSteps.Sql("insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,print_flag) " +
                        "values(1,@p0,'77','00',@p0,@p1,@p2,28,28,'01','1','0','1','1')", item, "DISH" + item, "PC");
                    ScreenSteps.Sql("insert into bi_itemtaste(softid,item_id,taste_no) values(1,@p0,'71')", item);
                    // the kitchen section each dish is made in, and the slip style (厨打单) it prints there
                    ScreenSteps.Sql("insert into bi_cookroom_setup(softid,branch_no,item_id,cb_no,setup_type) values(1,'0001',@p0,'07','1')", item);
                }
                ScreenSteps.Sql("insert into bi_taste(softid,taste_no,taste_name,taste_type,taste_sort) values(1,'71',@p0,'1',1)", "微辣");
                ScreenSteps.Sql("insert into bi_cbinfo(softid,branch_jg,cb_no,cb_name,cb_type,print_type,print_id,print_num,print_model) values(1,'0001','07',@p0,'1','02','127.0.0.1',1,@p1)", "热菜厨房", "智百威 ZBW325-L");
                ScreenSteps.Sql("insert into bi_cbstyle(softid,cb_no,print_style) values(1,'07',@p0)", ((int)PrintType.DetailPrint).ToString());
                ScreenSteps.Sql("insert ignore into bi_payinfo(softid,pay_way,pay_name,pay_type,coin_rate,pay_status,pay_flag) values(1,'100',@p0,'01',1,'01','1')", "现金");
                foreach (int style in new[] { (int)MILELOR.Food.POS.Base.POSPrintStyle.BillAccount, (int)MILELOR.Food.POS.Base.POSPrintStyle.PreplayTheBill })
                    ScreenSteps.Sql("insert into bi_printinfo(softid,print_no,print_name,print_text,print_status,print_type,print_len,print_style) values(1,@p0,@p1,@p2,'01','58',32,@p3)",
                        style == 14 ? "B70" : "P70", style == 14 ? "结账单" : "预结单", IOEDString.Request(style == 14 ? BillLayout : BillLayout.Replace(">BILL<", ">预打账单<"), "<PRINT_TEMPLATE_KEY>"), style.ToString());
            }
            // the till, as the login leaves it
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.operId = "1001";
            SysParam.operName = "店长";
            SysParam.Jh = "70";
            PosConfig.PosInstance.deskSetup.posTrade = PosTrade.正餐;
            PosConfig.PosInstance.itemSetup.isTaste = true;
            SysParam.Trade = PosConfig.PosInstance.deskSetup.posTrade;
            DateTimeEx.SetDateTimeFormat();
            new BizDeal().GetDealNo();
            new BizSysOper().InsertMenu(SysParam.softId, SysParam.BranchNo, SysParam.Jh);
        }

        public void Dispose()
        {
            PosConfig.PosInstance = settings;
            SysParam.Trade = trade;
            StaticDelegate._StaCheckItemNothing = oldCheck;
            StaticDelegate._StaTCCheckItemNothing = oldTCCheck;
            StaticDelegate._InitPortMachine = oldInitPort;
            StaticDelegate._AutomaticOrderDlg = oldAutoOrder;
            StaticDelegate._GetSheetNo = oldSheetNo;
            StaticDelegate._DepditAmtAction = oldDepdit;
        }

        private UserItem Tile(string drNo)
        {
            return ScreenSteps.All(ScreenSteps.Field<Control>(main, "uCtrlDesk")).OfType<UserItem>().FirstOrDefault(t => t.DeskInfo != null && t.DeskInfo.dr_no == drNo);
        }

        private UserItem Dish(int itemId)
        {
            return ScreenSteps.All(ScreenSteps.Field<Control>(main, "uCtrlSale")).OfType<UserItem>().FirstOrDefault(t => t.Visible && t.itemInfo != null && t.itemInfo.item_id == itemId);
        }

        private UserItem Taste(string tasteNo)
        {
            return ScreenSteps.All(ScreenSteps.Field<Control>(main, "uCtrlSale")).OfType<UserItem>().FirstOrDefault(t => t.Visible && t.Taste != null && t.Taste.taste_no == tasteNo);
        }

        private Control Main(string name)
        {
            return ScreenSteps.Field<Control>(main, name);
        }

        /// <summary>
        /// A table is opened from its tile, a dish ordered from the menu (with its taste) and sent to the kitchen
        /// (落单), after the steps before; afterOpen runs once the table is open.
        /// </summary>
        private ScreenSteps OpenAndOrder(string drNo, int itemId, bool withTaste, Action afterOpen, ScreenSteps before = null)
        {
            ScreenSteps steps = (before ?? new ScreenSteps())
                .Wait("the table", () => Tile(drNo) != null)
                .Do("click the table", () => ControlClick.Click(Tile(drNo)))
                .Wait("the open-table dialog", () => ScreenSteps.Open("FrmDeskOpen") != null)
                .Do("open the table", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmDeskOpen"), "btnSale")))
                .Wait("the dish on the menu", () => Main("uCtrlSale").Visible && Dish(itemId) != null)
                .Do("after opening", afterOpen)
                .Do("order the dish", () => ControlClick.Click(Dish(itemId)));
            if (withTaste)
                steps.Wait("the taste", () => Taste("71") != null).Do("add the taste", () => ControlClick.Click(Taste("71")));
            return steps
                .Do("send to the kitchen", () => ControlClick.Click(Main("btnOrderSave")))
                .Wait("the order sent", () => !Main("btnOrderSave").Visible);
        }

        private static DataRow Desk(string drNo)
        {
            return ScreenSteps.Query("select desk_status,sheet_no from bi_deskroom_status where softid=1 and dr_no=@p0", drNo).Rows.Cast<DataRow>().SingleOrDefault();
        }

        [Fact]
        public void A_table_is_opened_and_a_dish_with_its_taste_goes_to_the_kitchen()
        {
            string opened = null;
            ScreenSteps run = OpenAndOrder("A711", 7711, true, () => opened = Desk("A711")["desk_status"].ToString());
            run.Run(() => main = new FrmMain());

            Assert.Empty(run.Messages);
            Assert.Equal("BC", opened); // 开台
            DataRow desk = Desk("A711");
            Assert.Equal("FC", desk["desk_status"]); // 点菜
            string sheetNo = desk["sheet_no"].ToString();
            DataRow dish = ScreenSteps.Query("select item_id,sub_qty,real_prc from pos_detail where sheet_no=@p0", sheetNo).Rows.Cast<DataRow>().Single();
            Assert.Equal(7711, dish["item_id"].ToIntEx());
            Assert.Equal(1m, dish["sub_qty"].ToDecimal());
            Assert.Equal(28m, dish["real_prc"].ToDecimal());
            Assert.Equal("微辣", ScreenSteps.Query("select teste_txt from pos_detailtaste where sheet_no=@p0 and item_id=7711", sheetNo).Rows[0][0]);
            // the kitchen slip, written on the server for the kitchen-print program (022)
            DataRow slip = ScreenSteps.Query("select print_id,print_type,print_flag,dr_no from pos_printmaster where sheet_no=@p0", sheetNo).Rows.Cast<DataRow>().Single();
            Assert.Equal(((int)PrintType.DetailPrint).ToString(), slip["print_type"]);
            Assert.Equal("0", slip["print_flag"]);
            Assert.Equal("A711", slip["dr_no"]);
            DataRow slipDish = ScreenSteps.Query("select cb_no,item_name from pos_printdetail where print_id=@p0", slip["print_id"]).Rows.Cast<DataRow>().Single();
            Assert.Equal("07", slipDish["cb_no"]);
            Assert.Equal("DISH7711", slipDish["item_name"]);
        }

        /// <summary>The till's network printer: a listener on port 9100 of this machine; the function gives the text printed.</summary>
        private static Func<string> NetworkPrinter(TcpListener printer)
        {
            MemoryStream printed = new MemoryStream();
            printer.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = printer.AcceptTcpClient();
                        MemoryStream one = new MemoryStream();
                        try { client.GetStream().CopyTo(one); } catch (IOException) { }
                        lock (printed) one.WriteTo(printed);
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return () => { lock (printed) return Encoding.ASCII.GetString(printed.ToArray()); };
        }

        /// <summary>参数设置's 网口打印机 at this machine's address, the one model the screen offers, the bill and pre-bill layouts.</summary>
        private static void SetNetworkPrinter(Form setup)
        {
            ControlClick.Click(ScreenSteps.Field<Control>(Print(setup), "bntIpPrint"));
            ScreenSteps.Field<ComboBox>(Print(setup), "cmbPrintList").Text = "127.0.0.1";
            ScreenSteps.Field<ComboBox>(Print(setup), "cmbPrintModel1").SelectedIndex = 0;
            ScreenSteps.Field<ComboBox>(Print(setup), "cmbBillOfAccountsName").SelectedValue = "B70";
            ScreenSteps.Field<ComboBox>(Print(setup), "cmbPreplayTheBillName").SelectedValue = "P70";
        }

        /// <summary>
        /// Checkout in cash from the pay screen: the shift is started on the way (当班) if none is open, the bill is
        /// paid and stored and the table freed; the bill prints on the till's network printer, chosen on the settings
        /// screen, which is then opened and saved again unchanged; the day's simple sale report (出品销售统计, from the
        /// management screen) lists the dish.
        /// </summary>
        [Fact]
        public void Cash_checkout_stores_and_prints_the_bill_frees_the_table_and_shows_in_the_day_report()
        {
            TcpListener printer = new TcpListener(IPAddress.Loopback, 9100);
            Func<string> printedText = NetworkPrinter(printer);
            string sheetNo = null;
            SetupPrintSet saved = null;
            System.Collections.Generic.List<ReportCountDetail> report = null;

            ScreenSteps run = Settings(SetNetworkPrinter);
            run = Settings(setup => { }, run);
            run = Manage(PayInCash(OpenAndOrder("A712", 7712, false, () => sheetNo = Desk("A712")["sheet_no"].ToString(), run))
                .Wait("the tables again and the bill printed", () => Main("uCtrlDesk").Visible && printedText().Contains("28.00")), "btnSaleReport")
                .Wait("the dishes sold", () =>
                {
                    Form sold = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "FrmSaleCountDetail");
                    report = sold == null ? null : ScreenSteps.Field<DataGridView>(sold, "dataGridView").DataSource as System.Collections.Generic.List<ReportCountDetail>;
                    return report != null && report.Count > 0;
                });
            try
            {
                Saving(() =>
                {
                    run.Run(() => main = new FrmMain());
                    saved = Xml.LoadCoinfig<PosConfig>("Config.xml").PrintSetup;
                });
            }
            finally
            {
                printer.Stop();
            }

            Assert.Contains("打印成功!", run.Messages);
            Assert.Equal("127.0.0.1", saved.PrintIP);
            Assert.Equal("示例 TP325-L", saved.PrinterMold);
            DataRow pay = ScreenSteps.Query("select pay_way,pay_amt from pos_pay where sheet_no=@p0", sheetNo).Rows.Cast<DataRow>().Single();
            Assert.Equal("100", pay["pay_way"]);
            Assert.Equal(28m, pay["pay_amt"].ToDecimal());
            DataRow bill = ScreenSteps.Query("select pay_status,real_amt,deal_no from pos_master where sheet_no=@p0", sheetNo).Rows[0];
            Assert.Equal("02", bill["pay_status"]);
            Assert.Equal(28m, bill["real_amt"].ToDecimal());
            Assert.Equal(1, ScreenSteps.Query("select count(*) from pos_deal where deal_no=@p0 and end_date is null", bill["deal_no"]).Rows[0][0].ToIntEx());
            Assert.Null(Desk("A712")); // the table is free again
            Assert.Contains("BILL", printedText());
            Assert.Contains("DISH7712", printedText());
            Assert.Contains("NO:" + sheetNo, printedText());
            Assert.Contains("PAID:28.00", printedText());
            ReportCountDetail sold = report.Single(r => r.sheet_no == sheetNo);
            Assert.Equal(7712, sold.item_id.Value);
            Assert.Equal(1m, sold.sub_qty.Value);
            Assert.Equal(28m, sold.real_amt.Value);
        }

        /// <summary>
        /// A table with two dishes sent, 结账, then the menu bar's 打印: the pre-bill (预结单) prints on the network printer
        /// with both dishes and the amount due.
        /// </summary>
        [Fact]
        public void The_bar_prints_the_pre_bill_on_the_network_printer()
        {
            EnterManagedTables();
            TcpListener printer = new TcpListener(IPAddress.Loopback, 9100);
            Func<string> printedText = NetworkPrinter(printer);
            string sheetNo = null;
            ScreenSteps run = OpenAndOrder("A720", 7712, false, () =>
            {
                sheetNo = Desk("A720")["sheet_no"].ToString();
                ControlClick.Click(Dish(7711));
            }, Settings(SetNetworkPrinter));
            run = Bar(run.Do("结账", () => ControlClick.Click(Main("btnPay"))).Wait("the pay screen", () => Main("uCtrlPay").Visible), "Print")
                .Wait("the pre-bill printed", () => printedText().Contains(":56.00"));
            try
            {
                Saving(() => run.Run(() => main = new FrmMain()));
            }
            finally
            {
                printer.Stop();
            }

            Assert.Contains("NO:" + sheetNo, printedText());
            Assert.Contains("DISH7711", printedText());
            Assert.Contains("DISH7712", printedText());
        }

        /// <summary>The pay screen's 积分兑换 → 关联销售单 lists an open table's bill with its table number, in the screen's own columns.</summary>
        [Fact]
        public void The_points_exchange_lists_an_open_table_by_its_number()
        {
            ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','A757','A757','A7','T7',1,'01')");
            string sheetNo = null;
            DataGridView tables = null;
            DataGridViewRow row = null;
            ScreenSteps run = OpenAndOrder("A757", 7711, false, () => sheetNo = Desk("A757")["sheet_no"].ToString())
                .Do("结账", () => ControlClick.Click(Main("btnPay")))
                .Wait("the pay screen", () => Main("uCtrlPay").Visible);
            run = Bar(run, "IntegralExChange")
                .Wait("积分兑换", () => ScreenSteps.Open("FrmVipIntegralExChange") != null)
                .Do("关联销售单", () => Press("FrmVipIntegralExChange", "btnConnectSale"))
                .Wait("the table's bill", () => ScreenSteps.Open("FrmVipIntegralConSale") != null &&
                    (row = (tables = ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmVipIntegralConSale"), "dataGridView1")).Rows.Cast<DataGridViewRow>()
                        .FirstOrDefault(r => sheetNo.Equals(r.Cells["sheet_no"].Value))) != null);
            run.Run(() => main = new FrmMain());

            Assert.Equal("A757", row.Cells["dr_name"].Value);
            Assert.Equal(5, tables.Columns.Count);
        }
    }
}
