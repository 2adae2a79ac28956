using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// 快餐 (参数设置's 快餐版本): the trade the login opens FrmMainSnack for, a sale on that screen (created as the login
    /// creates it once the licence and till checks have passed) paid on its quick-pay bar, and its menu bar's keys.
    /// </summary>
    public partial class TableJobTests
    {
        private FrmMainSnack snack;

        private Control Snack(string name)
        {
            return ScreenSteps.Field<Control>(snack, name);
        }

        private UserItem SnackDish(int itemId)
        {
            return ScreenSteps.All(Snack("uCtrlSale")).OfType<UserItem>().FirstOrDefault(t => t.Visible && t.itemInfo != null && t.itemInfo.item_id == itemId);
        }

        /// <summary>The dish's line in the cart.</summary>
        private UserItemFood SnackLine(int itemId)
        {
            return ScreenSteps.All(Snack("pnlSaleDetail")).OfType<UserItemFood>().FirstOrDefault(f => f.Visible && f.itemInfo != null && f.itemInfo.item_id == itemId);
        }

        /// <summary>
        /// A click of the left button at the control's centre as the display delivers it: to the visible control that is
        /// topmost at that point of the screen (found from the form down), through that control's own mouse handling (the
        /// press and the release reach its window procedure, as Mono's X11 driver sends them); gives the control reached.
        /// </summary>
        private static Control ClickAt(Form form, Control control)
        {
            Point point = control.PointToScreen(new Point(control.Width / 2, control.Height / 2));
            Control reached = form;
            for (Control child; (child = reached.GetChildAtPoint(reached.PointToClient(point), GetChildAtPointSkip.Invisible)) != null;)
                reached = child;
            ControlClick.Mouse(reached, reached.PointToClient(point));
            return reached;
        }

        /// <summary>
        /// 参数设置 with 快餐版本 ticked and saved (Config.xml): the next start reads the trade back, as the login does, and the
        /// login opens FrmMainSnack for it (FrmLogin for A8008, CloudPattern/FrmCloudLogin for snackType), after the licence
        /// check, which stays in force. The till runs 快餐 already: another trade saved restarts the program.
        /// </summary>
        [Fact]
        public void With_the_snack_version_saved_the_login_opens_the_snack_screen()
        {
            PosConfig.PosInstance.deskSetup.posTrade = SysParam.Trade = PosTrade.快餐;
            Form setup = null;
            Saving(() =>
            {
                ScreenSteps run = new ScreenSteps()
                    .Do("快餐版本 and 保存", () =>
                    {
                        ControlClick.Click(ScreenSteps.Field<RadioButton>(ScreenSteps.Field<object>(setup, "pnlSystemSet1"), "rdoSnack"));
                        ControlClick.Click(ScreenSteps.Field<Control>(setup, "btnSave"));
                    });
                run.Run(() => setup = new FrmSetupNew());
                Assert.Contains(run.Messages, m => m.Contains("保存成功"));
                PosConfig.Refresh();
            });
            SysParam.Trade = PosConfig.PosInstance.deskSetup.posTrade;
            Assert.Equal(PosTrade.A8008, SysParam.Trade);
            Assert.Equal(PosTrade.snackType, SysParam.Trade);
        }

        /// <summary>
        /// A dish from its tile and one found by the search, the first line chosen and 加量; the quick-pay bar shows whole under
        /// the dish tiles, and its 结算, clicked where it shows, opens the payment, where too little cash is refused, then 100 in cash pays with change: the sale (pos_master, pos_detail, pos_pay) is on the
        /// server, kept on 快餐's table kczt, and the bill printed on the till's network printer (port 9100 here) as 正餐's are.
        /// </summary>
        [Fact]
        public void A_snack_sale_of_two_dishes_is_paid_in_cash_on_the_quick_pay_bar()
        {
            PosConfig.PosInstance.deskSetup.posTrade = SysParam.Trade = PosTrade.快餐;
            // no taste rows on the dish panel, as a new till has it (参数设置)
            PosConfig.PosInstance.itemSetup.isTaste = false;
            ScreenSteps.Sql("insert ignore into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','kczt',@p0,'A7','kczt',1,'01')", "快餐");
            // 参数设置's 网口打印机 at this machine's address with the bill layout
            PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.IPPrint;
            PosConfig.PosInstance.PrintSetup.PrintIP = "127.0.0.1";
            PosConfig.PosInstance.PrintSetup.PrinterMold = "示例 TP325-L";
            PosConfig.PosInstance.PrintSetup.BillOfAccountsName = "B70";
            TcpListener printer = new TcpListener(IPAddress.Loopback, 9100);
            Func<string> printedText = NetworkPrinter(printer);
            Func<Control> found = () => ScreenSteps.Field<DataGridView>(Snack("uCtrlItemSearch"), "dgvItemInfo");
            Func<Control> pay = () => ScreenSteps.Field<Control>(ScreenSteps.Open("FrmSnackPay"), "uCtrlPay");
            Action<string> payCash = amount =>
            {
                ScreenSteps.Field<Control>(pay(), "txtPay").Text = amount;
                ControlClick.Click(ScreenSteps.Field<Control>(pay(), "btnAccount"));
            };
            string sheetNo = null;
            string change = null;
            ScreenSteps run = null;
            run = new ScreenSteps()
                .Wait("the dish tiles", () => SnackDish(7711) != null)
                .Do("a dish by its tile", () => ControlClick.Click(SnackDish(7711)))
                .Wait("its line", () => SnackLine(7711) != null)
                .Do("search", () => Snack("txtSearch").Text = "DISH7712")
                .Wait("the dish found", () => Snack("uCtrlItemSearch").Visible && ((DataGridView)found()).Rows.Count == 1)
                .Do("take it", () => ControlClick.Click(found()))
                .Wait("its line", () => SnackLine(7712) != null)
                .Do("the first line chosen and 加量", () =>
                {
                    ControlClick.Click(SnackLine(7711));
                    ControlClick.Click(Snack("btnAdd"));
                })
                .Wait("two of it, 84.00 due", () => SnackLine(7711).item_qty == 2 && Snack("lblPayAmt").Text == "84.00")
                .Do("结算, clicked where it shows", () =>
                {
                    sheetNo = Snack("lblSheetNo").Text;
                    Control account = ScreenSteps.Field<Control>(ScreenSteps.Field<Control>(Snack("uCtrlSale"), "uCtrlQuickPay1"), "lblAccount");
                    Control reached = ClickAt(snack, account);
                    Assert.True(reached == account, "the click at 结算 reached " + reached.Name);
                })
                .Wait("the shift dialog or the payment", () => ScreenSteps.Open("FrmDealNow") != null || ScreenSteps.Open("FrmSnackPay") != null)
                .Do("start the shift when asked", StartShift)
                .Wait("the payment", () => ScreenSteps.Open("FrmSnackPay") != null)
                .Do("50 in cash", () => payCash("50"))
                .Wait("refused", () => run.Messages.Contains("付款金额不能小于应付金额"))
                .Do("100 in cash", () => payCash("100"))
                .Wait("paid", () => ScreenSteps.Open("FrmPayDisplay") != null)
                .Do("close the change", () =>
                {
                    change = ScreenSteps.Field<Control>(ScreenSteps.Open("FrmPayDisplay"), "lblZhaol").Text;
                    ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmPayDisplay"), "btnOk"));
                })
                .Wait("a new sale and the bill printed", () => SnackLine(7711) == null && printedText().Contains("PAID:"));
            try
            {
                run.Run(() => snack = new FrmMainSnack());
            }
            finally
            {
                printer.Stop();
            }

            Assert.Contains("打印成功!", run.Messages);
            Assert.Contains("16.00", change);
            DataRow bill = ScreenSteps.Query("select pay_status,real_amt from pos_master where sheet_no=@p0", sheetNo).Rows.Cast<DataRow>().Single();
            Assert.Equal("02", bill["pay_status"]);
            Assert.Equal(84m, bill["real_amt"].ToDecimal());
            DataRow[] dishes = ScreenSteps.Query("select item_id,sub_qty from pos_detail where sheet_no=@p0 order by item_id", sheetNo).Rows.Cast<DataRow>().ToArray();
            Assert.Equal(new[] { 7711, 7712 }, dishes.Select(d => d["item_id"].ToIntEx()));
            Assert.Equal(new[] { 2m, 1m }, dishes.Select(d => d["sub_qty"].ToDecimal()));
            DataRow[] pays = ScreenSteps.Query("select pay_type,pay_way,pay_amt from pos_pay where sheet_no=@p0 order by sheet_sort", sheetNo).Rows.Cast<DataRow>().ToArray();
            Assert.Equal(new[] { "01:100:100", "00:100:-16" }, pays.Select(p => p["pay_type"] + ":" + p["pay_way"] + ":" + p["pay_amt"].ToDecimal().ToString("0.##")));
            Assert.Contains("NO:" + sheetNo, printedText());
            Assert.Contains("DISH7712", printedText());
        }

        /// <summary>
        /// 参数设置's 钱箱连接打印机 with the 网口打印机 (saved as IPPrint): the menu bar's 开钱箱 sends the drawer command (DLE DC4 1 0 1
        /// for the default 27,112,0,128,128) to the network printer's port, as 钱箱测试 does.
        /// </summary>
        [Fact]
        public void The_snack_screen_s_drawer_key_opens_the_drawer_on_the_network_printer()
        {
            PosConfig.PosInstance.deskSetup.posTrade = SysParam.Trade = PosTrade.快餐;
            PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.IPPrint;
            PosConfig.PosInstance.PrintSetup.PrintIP = "127.0.0.1";
            PosConfig.PosInstance.PrintSetup.PrinterMold = "示例 TP325-L";
            PosConfig.PosInstance.MoneyBox.IsConPrinter = true;
            TcpListener printer = new TcpListener(IPAddress.Loopback, 9100);
            Func<string> printedText = NetworkPrinter(printer);
            Func<UserMenu> drawer = () => ScreenSteps.All(Snack("pnlMenu")).OfType<UserMenu>().FirstOrDefault(m => m.Visible && m.menuKey == "Cashbox");
            ScreenSteps run = null;
            run = new ScreenSteps()
                .Wait("the bar's 开钱箱", () => drawer() != null)
                .Do("开钱箱", () => ClickAt(snack, drawer()))
                .Wait("the drawer command on the printer and the answer", () => printedText().Contains("\x10\x14\x01\x00\x01") && run.Messages.Count > 0);
            try
            {
                run.Run(() => snack = new FrmMainSnack());
            }
            finally
            {
                printer.Stop();
            }

            Assert.Equal(new[] { "打开钱箱成功!" }, run.Messages);
        }

        /// <summary>
        /// The 网口打印机 with the drawer on its own port (钱箱连接打印机 off, 钱箱端口 COM99, which this machine lacks): 开钱箱
        /// opens the drawer on that port, which here answers that it failed.
        /// </summary>
        [Fact]
        public void The_snack_screen_s_drawer_key_opens_a_drawer_on_its_own_port_with_the_network_printer()
        {
            PosConfig.PosInstance.deskSetup.posTrade = SysParam.Trade = PosTrade.快餐;
            PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.IPPrint;
            PosConfig.PosInstance.MoneyBox.IsConPrinter = false;
            PosConfig.PosInstance.MoneyBox.MoneyBoxPort = "COM99";
            Func<UserMenu> drawer = () => ScreenSteps.All(Snack("pnlMenu")).OfType<UserMenu>().FirstOrDefault(m => m.Visible && m.menuKey == "Cashbox");
            ScreenSteps run = null;
            run = new ScreenSteps()
                .Wait("the bar's 开钱箱", () => drawer() != null)
                .Do("开钱箱", () => ClickAt(snack, drawer()))
                .Wait("the port's answer", () => run.Messages.Count > 0);
            run.Run(() => snack = new FrmMainSnack());

            Assert.StartsWith("打开钱箱失败", Assert.Single(run.Messages));
        }

        /// <summary>The menu bar's 更多 (the key BizSysMenu puts last on every bar) opens FrmMainSnack's 更多菜单, the more menu.</summary>
        [Fact]
        public void The_snack_screen_s_more_key_opens_the_more_menu()
        {
            PosConfig.PosInstance.deskSetup.posTrade = SysParam.Trade = PosTrade.快餐;
            Func<UserMenu> more = () => ScreenSteps.All(Snack("pnlMenu")).OfType<UserMenu>().FirstOrDefault(m => m.Visible && m.menuKey == "More");
            ScreenSteps run = new ScreenSteps()
                .Wait("the bar's 更多", () => more() != null)
                .Do("更多", () => ControlClick.Click(more()))
                .Wait("the more menu", () => ScreenSteps.Open("FrmMoreMenu") != null);
            run.Run(() => snack = new FrmMainSnack());

            Assert.Empty(run.Messages);
        }
    }
}
