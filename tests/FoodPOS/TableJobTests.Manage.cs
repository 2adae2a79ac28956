using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Utility;
using BackEnd.Tests.CloudPOS;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The jobs behind the main screen's 管理 (FrmManageMore) on tables paid through the screen: 参数设置 (the
    /// settings screen) with 酒楼版本 or a printer, 收银汇总, 交班 (with the server in the zh-CN culture of the Chinese
    /// Windows the programs target, as under the zh_CN.GBK locale, its sheet on the driver printer), 交班查询 and 厨打监控.
    /// </summary>
    public partial class TableJobTests
    {
        private static bool managed;

        private void EnterManagedTables()
        {
            if (managed)
                return;
            managed = true;
            foreach (string desk in new[] { "A713", "A714", "A715", "A716", "A717", "A718", "A720" })
                ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001',@p0,@p0,'A7','T7',1,'01')", desk);
            // the till's operator as the back office keeps it
            ScreenSteps.Sql("insert ignore into sys_oper(softid,oper_id,oper_name,oper_status,branch_no) values(1,'1001',@p0,'01','0001')", "店长");
        }

        /// <summary>The bill paid in cash from the pay screen, the shift started on the way when none is open.</summary>
        private ScreenSteps PayInCash(ScreenSteps steps)
        {
            return steps
                .Do("pay", () => ControlClick.Click(Main("btnPay")))
                .Wait("the pay screen", () => Main("uCtrlPay").Visible)
                .Do("pay in cash", () => ControlClick.Click(ScreenSteps.Field<Control>(Main("uCtrlPay"), "btnAccount")))
                .Wait("the shift dialog or the bill paid", () => ScreenSteps.Open("FrmDealNow") != null || ScreenSteps.Open("FrmPayDisplay") != null)
                .Do("start the shift when asked", StartShift)
                .Wait("the bill paid", () => ScreenSteps.Open("FrmPayDisplay") != null)
                .Do("close the change", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmPayDisplay"), "btnOk")))
                .Wait("the tables again", () => Main("uCtrlDesk").Visible);
        }

        private static void StartShift()
        {
            Form shift = ScreenSteps.Open("FrmDealNow");
            if (shift == null) return;
            ScreenSteps.Field<Control>(shift, "txtMoney").Text = "100";
            ControlClick.Click(ScreenSteps.All(shift).OfType<ButtonEx>().First(b => (b.Tag as string) == "enter"));
        }

        /// <summary>A button of the management screen (管理).</summary>
        private ScreenSteps Manage(ScreenSteps steps, string button)
        {
            return steps
                .Do("management", () => ControlClick.Click(Main("btnManager")))
                .Wait("the management screen", () => ScreenSteps.Open("FrmManageMore") != null)
                .Do(button, () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmManageMore"), button)));
        }

        private static object Print(Form setup) => ScreenSteps.Field<object>(ScreenSteps.Field<object>(setup, "pnlPrintSetup1"), "pnlPrint1");

        private static void Close(string form)
        {
            ScreenSteps.Open(form).Close();
        }

        /// <summary>
        /// The settings screen (管理 → 参数设置): set as a user sets it, 保存, and back to the tables. Config.xml must
        /// hold the till's settings first (see Saving), else the screen reads another trade and restarts the program.
        /// </summary>
        private ScreenSteps Settings(Action<Form> set, ScreenSteps before = null)
        {
            return Manage(before ?? new ScreenSteps(), "btnSetUp")
                .Wait("the settings screen", () => ScreenSteps.Open("FrmSetupNew") != null)
                .Do("set and save", () =>
                {
                    Form setup = ScreenSteps.Open("FrmSetupNew");
                    set(setup);
                    ControlClick.Click(ScreenSteps.Field<Control>(setup, "btnSave"));
                })
                .Do("close the settings", () => Close("FrmSetupNew"))
                .Do("close the management screen", () => Close("FrmManageMore"));
        }

        /// <summary>Runs a job whose settings screen saves Config.xml (written first from the till's settings), removed after.</summary>
        private static void Saving(Action job)
        {
            Xml.SaveConfig(PosConfig.PosInstance);
            try
            {
                job();
            }
            finally
            {
                File.Delete(Path.Combine(Xml.AppPath, "Config.xml"));
            }
        }

        /// <summary>
        /// The till was set to 酒楼版本 (正餐) on the settings screen, which restarts the program, whose login reads the
        /// trade back from Config.xml; saved again through the screen, a table with two dishes sent to the kitchen
        /// bills both and is paid in full.
        /// </summary>
        [Fact]
        public void After_the_settings_are_saved_as_dinner_a_table_of_two_dishes_totals_and_checks_out()
        {
            EnterManagedTables();
            PosConfig.PosInstance.deskSetup.posTrade = SysParam.Trade = PosTrade.TakeOut;
            string sheetNo = null;
            PosTrade saved = PosTrade.Retail;
            Saving(() =>
            {
                ScreenSteps run = Settings(setup =>
                {
                    Assert.True(ScreenSteps.Field<RadioButton>(ScreenSteps.Field<object>(setup, "pnlSystemSet1"), "rdoDinner").Checked);
                    ScreenSteps.Field<RadioButton>(ScreenSteps.Field<object>(setup, "pnlSystemSet1"), "rdoDinner").Checked = true;
                });
                run = PayInCash(OpenAndOrder("A713", 7712, false, () =>
                {
                    sheetNo = Desk("A713")["sheet_no"].ToString();
                    ControlClick.Click(Dish(7711));
                }, run));
                run.Run(() => main = new FrmMain());

                Assert.Contains(run.Messages, m => m.Contains("保存成功"));
                saved = Xml.LoadCoinfig<PosConfig>("Config.xml").deskSetup.posTrade;
            });
            Assert.Equal(2, ScreenSteps.Query("select count(*) from pos_detail where sheet_no=@p0", sheetNo).Rows[0][0].ToIntEx());
            DataRow bill = ScreenSteps.Query("select pay_status,real_amt from pos_master where sheet_no=@p0", sheetNo).Rows[0];
            Assert.Equal("02", bill["pay_status"]);
            Assert.Equal(56m, bill["real_amt"].ToDecimal());
            DataRow pay = ScreenSteps.Query("select pay_way,pay_amt from pos_pay where sheet_no=@p0", sheetNo).Rows.Cast<DataRow>().Single();
            Assert.Equal("100", pay["pay_way"]);
            Assert.Equal(56m, pay["pay_amt"].ToDecimal());
            Assert.Equal(PosTrade.正餐, saved);
        }

        /// <summary>
        /// A fresh till (no Config.xml: 参数设置 never saved) has the trade its settings screen shows, 酒楼版本 (正餐), which the
        /// login reads: a table's dish sent to the kitchen is billed and paid in full.
        /// </summary>
        [Fact]
        public void A_fresh_till_bills_a_sent_table_in_full()
        {
            EnterManagedTables();
            Assert.False(File.Exists(Path.Combine(Xml.AppPath, "Config.xml")));
            PosConfig.Refresh();
            SysParam.Trade = PosConfig.PosInstance.deskSetup.posTrade;
            string sheetNo = null;
            ScreenSteps run = PayInCash(OpenAndOrder("A718", 7711, false, () => sheetNo = Desk("A718")["sheet_no"].ToString()));
            run.Run(() => main = new FrmMain());

            Assert.Equal(28m, ScreenSteps.Query("select real_amt from pos_master where sheet_no=@p0", sheetNo).Rows[0][0].ToDecimal());
            Assert.Equal(28m, ScreenSteps.Query("select pay_amt from pos_pay where sheet_no=@p0", sheetNo).Rows.Cast<DataRow>().Single()[0].ToDecimal());
        }

        /// <summary>参数设置's 驱动打印 lists the printers (the CUPS queues) and saves the one chosen.</summary>
        [Fact]
        public void The_driver_printer_is_chosen_from_the_printers_listed_and_saved()
        {
            string[] listed = null;
            SetupPrintSet saved = null;
            Saving(() =>
            {
                ScreenSteps run = Settings(setup =>
                {
                    ControlClick.Click(ScreenSteps.Field<Control>(Print(setup), "btnDrivePrint"));
                    ComboBox printers = ScreenSteps.Field<ComboBox>(Print(setup), "cmbPrintList");
                    listed = printers.Items.Cast<string>().ToArray();
                    printers.SelectedItem = "receipt";
                });
                run.Run(() => main = new FrmMain());
                saved = Xml.LoadCoinfig<PosConfig>("Config.xml").PrintSetup;
            });
            Assert.Contains("receipt", listed);
            Assert.Equal(PrintMode.DrivePrint, saved.PrintType);
            Assert.Equal("receipt", saved.PrinterName);
        }

        /// <summary>
        /// 参数设置 saved with the print style's cut lengths left empty and 启用POS菜单 on while the server has no menu: the
        /// settings are saved, the lengths as they were, instead of the save failing.
        /// </summary>
        [Fact]
        public void Settings_save_with_the_cut_lengths_empty_and_the_POS_menu_on_without_a_menu()
        {
            PosConfig.PosInstance.PrintStyle.ItemCutNum = 9;
            PosConfig.PosInstance.itemSetup.IsPosMenu = false;
            Form setup = null;
            PosConfig saved = null;
            Saving(() =>
            {
                ScreenSteps run = new ScreenSteps()
                    .Do("empty the cut lengths, POS menu on and 保存", () =>
                    {
                        object style = ScreenSteps.Field<object>(setup, "pnlPrintStyle1");
                        ScreenSteps.Field<Control>(style, "txtSheetNoCut").Text = "";
                        ScreenSteps.Field<Control>(style, "txtItemCut").Text = "";
                        ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Field<object>(setup, "pnlSystemSet1"), "btnIsPosMenu"));
                        ControlClick.Click(ScreenSteps.Field<Control>(setup, "btnSave"));
                    });
                run.Run(() => setup = new MILELOR.Food.POS.Base.FrmSetupNew());
                Assert.Contains(run.Messages, m => m.Contains("保存成功"));
                saved = Xml.LoadCoinfig<PosConfig>("Config.xml");
            });
            Assert.Equal(9, saved.PrintStyle.ItemCutNum);
        }

        /// <summary>收银汇总 lists each cashier's takings of the day by pay way, the two bills just paid among them.</summary>
        [Fact]
        public void The_cash_summary_lists_the_bills_paid()
        {
            EnterManagedTables();
            DataGridView summary = null;
            ScreenSteps run = Manage(PayInCash(OpenAndOrder("A715", 7712, false, () => { }, PayInCash(OpenAndOrder("A714", 7711, false, () => { })))), "btntotCash")
                .Wait("the summary", () => ScreenSteps.Open("FrmTotCash") != null && (summary = ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmTotCash"), "DG")).Rows.Count > 0);
            run.Run(() => main = new FrmMain());

            Assert.DoesNotContain(run.Messages, m => m.Contains("失败"));
            decimal cash = ScreenSteps.Query("select sum(pay_amt) from pos_pay where pay_way='100'").Rows[0][0].ToDecimal();
            Assert.True(cash >= 56m);
            DataGridViewRow row = summary.Rows.Cast<DataGridViewRow>().Single();
            Assert.Equal("店长", row.Cells["DG_oper_name_S"].Value);
            Assert.Equal(cash.ToStringAmtEx(), row.Cells["DG_100_F"].Value);
        }

        /// <summary>
        /// With the driver printer (驱动打印) chosen on the settings screen, after a bill is paid, 交班 closes the shift on
        /// the server, running in the zh-CN culture (the dates of the shift's takings go to MySQL as the culture writes
        /// them), prints its sheet through the printer driver (the CUPS queue) and the program exits; started again,
        /// 交班查询 lists the closed shift.
        /// </summary>
        [Fact]
        public void The_shift_hands_over_prints_its_sheet_on_the_driver_printer_and_shows_in_the_shift_list()
        {
            EnterManagedTables();
            CultureInfo culture = CultureInfo.DefaultThreadCurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("zh-CN");
            string dealNo = null;
            string[] sheets = null;
            try
            {
                Saving(() =>
                {
                    using (ReceiptPrinter printer = new ReceiptPrinter())
                    {
                        ScreenSteps run = Settings(setup => ControlClick.Click(ScreenSteps.Field<Control>(Print(setup), "btnDrivePrint")));
                        run = Manage(PayInCash(OpenAndOrder("A717", 7711, false, () => { }, run)), "btnDealOff")
                            .Wait("the hand-over screen", () => ScreenSteps.Open("FrmDealOff") != null)
                            .Do("交班 with its sheet printed", () =>
                            {
                                Form dealOff = ScreenSteps.Open("FrmDealOff");
                                dealNo = SysParam.DealNo;
                                CheckBox print = ScreenSteps.Field<CheckBox>(dealOff, "chkPrint");
                                if (!print.Checked)
                                    ControlClick.Click(print);
                                ControlClick.Click(ScreenSteps.Field<Control>(dealOff, "btnDeal"));
                            });
                        run.Run(() => main = new FrmMain());
                        Assert.Contains("交班成功！", run.Messages);
                        Assert.DoesNotContain(run.Messages, m => m.StartsWith("交班打印失败"));
                        sheets = printer.WaitFor(1);
                    }
                });
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
            }
            Assert.StartsWith("%!PS", Assert.Single(sheets));
            Assert.Equal(1, ScreenSteps.Query("select count(*) from pos_deal where deal_no=@p0 and end_date is not null", dealNo).Rows[0][0].ToIntEx());

            DataGridView shifts = null;
            ScreenSteps list = Manage(new ScreenSteps(), "btnDealQuery")
                .Wait("the shift list", () => ScreenSteps.Open("FrmDealOffList") != null)
                .Do("the shifts", () => shifts = ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmDealOffList"), "dgvDealList"));
            list.Run(() => main = new FrmMain());
            Assert.Contains(shifts.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["deal_no"].Value == dealNo);
        }

        /// <summary>厨打监控 shows each kitchen section with the slips waiting for the kitchen printer.</summary>
        [Fact]
        public void The_kitchen_monitor_shows_the_lines_waiting()
        {
            EnterManagedTables();
            UserItem section = null;
            ScreenSteps run = Manage(OpenAndOrder("A716", 7711, false, () => { }), "btnKitchen")
                .Wait("the kitchen sections", () => ScreenSteps.Open("FrmKitchenMonitory") != null &&
                    (section = ScreenSteps.All(ScreenSteps.Open("FrmKitchenMonitory")).OfType<UserItem>().FirstOrDefault(u => u.Visible && u.CookRoom != null)) != null);
            run.Run(() => main = new FrmMain());

            // the slips waiting, one a send (the section's rule: 一单一打)
            int waiting = ScreenSteps.Query("select count(distinct print_id) from pos_printdetail where softid=1 and cb_no='07' and print_flag='0'").Rows[0][0].ToIntEx();
            Assert.True(waiting > 0);
            Assert.Equal("07", section.CookRoom.cb_no);
            Assert.Equal(waiting, section.order_qty);
        }

        /// <summary>易盘菜品: a search that finds no dish closes its wait box and lists none (no dish shown before stays to be picked).</summary>
        [Fact]
        public void The_card_dish_search_without_a_match_ends()
        {
            EnterManagedTables();
            Form reader = null;
            ScreenSteps run = Manage(new ScreenSteps(), "btnRfidManage")
                .Wait("the card dish screen", () => (reader = ScreenSteps.Open("FrmReaderSmartCard")) != null)
                .Do("search a dish there is none of", () =>
                {
                    ScreenSteps.Field<Control>(reader, "txtSechKey").Text = "无此菜";
                    ControlClick.Click(ScreenSteps.Field<Control>(reader, "btnSech"));
                })
                .Wait("the search ended", () => ScreenSteps.Open("FrmWait") == null && ScreenSteps.Open("FrmReaderSmartCard") != null);
            run.Run(() => main = new FrmMain());

            Assert.Equal(0, ScreenSteps.Field<DataGridView>(reader, "dgvItemlist").Rows.Count);
        }
    }
}
