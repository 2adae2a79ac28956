using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The checkout bill (Find) prints with the layout named in PrintSetup.BillOfAccountsName, the
    /// pre-bill with PreplayTheBillName; a till whose chosen layout is not loaded gets the
    /// template error and prints nothing.
    /// </summary>
    public class BillTemplateSelectionTests : IDisposable
    {
        private const string TemplateError = "打印模板获取失败，请尝试重启程序！";
        private readonly string oldBill = PosConfig.PosInstance.PrintSetup.BillOfAccountsName;
        private readonly string oldPre = PosConfig.PosInstance.PrintSetup.PreplayTheBillName;
        private readonly Dictionary<string, List<NewPrintTmplate>> oldBills = NewStaPrint.DicBillOfAccounts;
        private readonly Dictionary<string, List<NewPrintTmplate>> oldPres = NewStaPrint.DicPreplayTheBill;

        public void Dispose()
        {
            PosConfig.PosInstance.PrintSetup.BillOfAccountsName = oldBill;
            PosConfig.PosInstance.PrintSetup.PreplayTheBillName = oldPre;
            NewStaPrint.DicBillOfAccounts = oldBills;
            NewStaPrint.DicPreplayTheBill = oldPres;
        }

        [Theory]
        [InlineData(true, "001", "002", false)]   // bill layout 001 is loaded
        [InlineData(false, "001", "002", true)]   // pre-bill layout 002 is not loaded
        [InlineData(true, "009", "001", true)]    // the pre-bill's 001 does not stand for the bill
        public void Bill_uses_the_layout_chosen_for_its_kind(bool find, string billName, string preName, bool templateError)
        {
            PosConfig.PosInstance.PrintSetup.BillOfAccountsName = billName;
            PosConfig.PosInstance.PrintSetup.PreplayTheBillName = preName;
            List<NewPrintTmplate> layout = new List<NewPrintTmplate> { new NewPrintTmplate { Name = "Taste", IsPrint = true } };
            NewStaPrint.DicBillOfAccounts = new Dictionary<string, List<NewPrintTmplate>> { { "001", layout } };
            NewStaPrint.DicPreplayTheBill = new Dictionary<string, List<NewPrintTmplate>> { { "001", layout } };

            string errMsg = string.Empty;
            // no sale: past the layout choice the bill fails on its missing data instead
            bool printed = new BizPrint().NewPrintDate(null, find, ref errMsg);

            Assert.False(printed);
            Assert.Equal(templateError, errMsg == TemplateError);
        }
    }

    /// <summary>
    /// The database check at login (BizSystem.UpdateDownDBScript): the scripts of Updata.bin
    /// numbered above the version kept in sys_system (11111) run in number order and the version
    /// moves to the last one; rebuild runs them all.
    /// </summary>
    [Collection("MySQL")]
    public class LocalDatabaseUpgradeTests : IDisposable
    {
        private readonly string scriptFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Updata.bin");

        public LocalDatabaseUpgradeTests()
        {
            DBHelperMySQL.connectionString = "server=127.0.0.1;port=3306;database=bwtest;uid=bwtest;pwd=bwtest;charset=utf8mb4;SslMode=none";
            DBHelperMySQL.ExecuteSql("drop table if exists sys_system");
            DBHelperMySQL.ExecuteSql("drop table if exists t_upgrade");
            DBHelperMySQL.ExecuteSql("create table sys_system(softid int, sys_id varchar(20), sys_value varchar(200))");
            DBHelperMySQL.ExecuteSql("insert into sys_system(softid, sys_id, sys_value) values(7, '11111', '2')");
            DBHelperMySQL.ExecuteSql("create table t_upgrade(id int)");

            File.Delete(scriptFile);
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + scriptFile))
            {
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                // 10 sorts after 9 and 2 only as a number
                cmd.CommandText = "create table configure(number varchar(20), sql text);" +
                    "insert into configure values('10', 'alter table t_upgrade add column b int');" +
                    "insert into configure values('1', 'insert into t_upgrade(id) values(1)');" +
                    "insert into configure values('9', 'alter table t_upgrade add column a int');";
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            File.Delete(scriptFile);
            DBHelperMySQL.ExecuteSql("drop table if exists t_upgrade");
            DBHelperMySQL.ExecuteSql("drop table if exists sys_system");
        }

        [Theory]
        [InlineData(false, 0)]
        [InlineData(true, 1)]
        public void Scripts_after_the_stored_version_run_and_move_it(bool rebuild, int rowsOfScript1)
        {
            Assert.True(BizSystem.UpdateDownDBScript(7, rebuild));

            DataTable t = DBHelperMySQL.QueryTable("select id, a, b from t_upgrade");
            Assert.Equal(rowsOfScript1, t.Rows.Count);
            Assert.Equal("10", DBHelperMySQL.GetSingle("select sys_value from sys_system where softid=@softid and sys_id='11111'",
                new MySqlParameter("@softid", 7)));
        }
    }

    /// <summary>
    /// 账单查询's merged bill (BizPrint.MergeDetailAndTaste): rows of one set meal become one line with their quantities
    /// summed, and a row that carries no component list adds no components.
    /// </summary>
    public class MergedBillTests
    {
        [Fact]
        public void Set_meal_rows_merge_when_one_row_has_no_component_list()
        {
            PosSaleParam sale = new PosSaleParam
            {
                details = new List<pos_detail>
                {
                    new pos_detail { sheet_no = "S1", sheet_sort = 1, item_id = 7, real_prc = 30, sell_way = "A", xl_flag = "0", is_itemcs = "2",
                        sub_qty = 1, org_amt = 30, real_amt = 30,
                        posDetails = new List<pos_detailcs> { new pos_detailcs { sheet_no = "S1", sheet_sort = 1, child_id = 71, child_sort = 1, child_name = "SOUP", cs_qty = 1 } } },
                    new pos_detail { sheet_no = "S1", sheet_sort = 2, item_id = 7, real_prc = 30, sell_way = "A", xl_flag = "0", is_itemcs = "2",
                        sub_qty = 2, org_amt = 60, real_amt = 60 },
                },
            };

            PosSaleParam merged = new BizPrint().MergeDetailAndTaste(sale);

            pos_detail line = Assert.Single(merged.details);
            Assert.Equal(3m, line.sub_qty);
            Assert.Equal(90m, line.real_amt);
            Assert.Equal("SOUP", Assert.Single(line.posDetails).child_name);
        }
    }

    /// <summary>
    /// 套打 of a paid bill (BizTDPrint.RunInTread) on the layout the server ships, through the template print service (the
    /// stand-in, printing on the CUPS queue "receipt"): a dish whose name holds an ampersand prints under that name, and
    /// the call reports the bill printed.
    /// </summary>
    [Collection("Food POS server")]
    public class TemplateBillTests : IDisposable
    {
        private readonly SetupTDPrintSet oldSet = PosConfig.PosInstance.SetupTDPrintSet;
        private readonly string templates = Path.Combine(System.Windows.Forms.Application.StartupPath, "TDPrint");

        public void Dispose()
        {
            PosConfig.PosInstance.SetupTDPrintSet = oldSet;
            BackEnd.Tests.Tools.TemplatePrintService.Remove();
            Directory.Delete(templates, true);
        }

        [Fact]
        public void A_dish_named_with_an_ampersand_prints_and_the_bill_counts_as_printed()
        {
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Directory.CreateDirectory(Path.Combine(templates, "PayModel"));
            File.WriteAllText(Path.Combine(templates, "PayModel", "TD78"), "<Page Width=\"80\"/>\n");
            PosConfig.PosInstance.SetupTDPrintSet = new SetupTDPrintSet { IsTDPrint = true, TDPrintName = BackEnd.Tests.CloudPOS.ReceiptPrinter.Queue, TDPrintPort = port.ToString(), TDPayPrintModel = "TD78" };
            PosSaleParam sale = new PosSaleParam
            {
                details = new List<pos_detail>
                {
                    new pos_detail { sheet_no = "S78", sheet_sort = 1, item_id = 7801, item_name = "FISH&CHIPS", cls_no = "78", is_itemcs = "0", sub_qty = 1,
                        org_prc = 20, real_prc = 20, org_amt = 20, real_amt = 20, oper_date = DateTime.Now, order_time = DateTime.Now },
                },
            };
            BackEnd.Tests.Tools.TemplatePrintService.Install();
            BackEnd.Tests.Tools.TemplatePrintService.Start(port);
            string errMsg = string.Empty;
            bool printed;
            string[] jobs;
            using (BackEnd.Tests.CloudPOS.ReceiptPrinter printer = new BackEnd.Tests.CloudPOS.ReceiptPrinter())
            {
                printed = new BizTDPrint().RunInTread(sale, PrintType.结算单, ref errMsg);
                jobs = printer.WaitFor(1);
            }

            Assert.True(printed, errMsg);
            Assert.Contains(": 1 FISH&CHIPS\n", Assert.Single(jobs));
        }
    }
    /// <summary>
    /// 折扣设置 (BizDiscount) on a hotel till: a preset edited as the screen edits it is saved under the hotel's menu (03),
    /// from which the screen reads it back, and the restaurant's preset of the same number (02) stays as it was.
    /// </summary>
    [Collection("Food POS server")]
    public class DiscountPresetEditTests : IDisposable
    {
        private readonly PosTrade oldTrade = SysParam.Trade;
        private readonly string oldJh = SysParam.Jh;

        public void Dispose()
        {
            SysParam.Trade = oldTrade;
            SysParam.Jh = oldJh;
        }

        [Fact]
        public void An_edited_preset_shows_again_and_the_other_trade_s_stays()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.Jh = "78";
            SysParam.Trade = PosTrade.Hotel;
            foreach (string menu in new[] { "02", "03" })
                ScreenSteps.Sql("insert into sys_menu_code(softid,branch_no,jh_no,code_no,code_type,menu_type,code_key,code_name,code_value,code_hotkey,more_flag) " +
                    "values(1,'0001','78','7801','40',@p0,'ZK78',@p1,'1','90','1')", menu, "九折");
            System.Windows.Forms.Panel panel = new System.Windows.Forms.Panel { Width = 400, Height = 120 };
            BizDiscount discount = new BizDiscount();
            discount.InitDiscountSet(panel);
            discount.BindDisRateSet(panel);
            MILELOR.Food.ControlEx.BtnStateEx button = (MILELOR.Food.ControlEx.BtnStateEx)panel.Controls[0];
            // what the screen (FrmDiscountSet) takes from the chosen button, with the new name and rate
            sys_menuCodeParam edit = new sys_menuCodeParam { code_no = button.menuCode, code_key = button.menuKey, code_value = button.menuValue,
                code_type = button.menuType, code_name = "八五折", code_hotkey = "85" };

            Assert.True(discount.UpdateDisSet(panel, edit).bResult);
            Assert.True(button.Visible);
            Assert.Equal("八五折", button.ButtonText);
            Assert.Equal("九折", ScreenSteps.Query("select code_name from sys_menu_code where jh_no='78' and menu_type='02'").Rows[0][0]);
        }
    }

    /// <summary>
    /// The receipt (BizPrint.PrintData) on the driver printer of a sale that has no table record: it prints, its
    /// payment line once.
    /// </summary>
    [Collection("Food POS server")]
    public class ReceiptWithoutTableTests : IDisposable
    {
        private readonly PrintMode oldMode = PosConfig.PosInstance.PrintSetup.PrintType;
        private readonly string oldPrinter = PosConfig.PosInstance.PrintSetup.PrinterName;

        public void Dispose()
        {
            PosConfig.PosInstance.PrintSetup.PrintType = oldMode;
            PosConfig.PosInstance.PrintSetup.PrinterName = oldPrinter;
        }

        [Fact]
        public void A_sale_without_a_table_prints_its_receipt()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            PosConfig.PosInstance.PrintSetup.PrintType = PrintMode.窗口打印;
            PosConfig.PosInstance.PrintSetup.PrinterName = BackEnd.Tests.CloudPOS.ReceiptPrinter.Queue;
            PosSaleParam sale = new PosSaleParam
            {
                master = new pos_master { sheet_no = "S7802", oper_id = "1001", jh_no = "78", pay_amt = 20 },
                details = new List<pos_detail>
                {
                    new pos_detail { sheet_no = "S7802", sheet_sort = 1, item_id = 7802, item_name = "SOUP", sub_qty = 1, org_prc = 20, real_prc = 20, org_amt = 20, real_amt = 20 },
                },
                posPays = new List<pos_pay> { new pos_pay { sheet_no = "S7802", pay_way = "100", pay_type = "01", pay_amt = 20 } },
            };
            string errMsg = string.Empty;
            bool printed;
            string[] jobs;
            using (BackEnd.Tests.CloudPOS.ReceiptPrinter printer = new BackEnd.Tests.CloudPOS.ReceiptPrinter())
            {
                printed = new BizPrint().PrintData(sale, null, null, ref errMsg, PrintType.结算小票);
                jobs = printer.WaitFor(1);
            }

            Assert.True(printed, errMsg);
            // the driver's PostScript keeps the ASCII runs as strings, with kerning between their letters: "[现金]付款:20"
            string text = System.Text.RegularExpressions.Regex.Replace(Assert.Single(jobs), @"\)\s*-?\d*\s*\(", "");
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(text, @"\(:20\)"));
        }
    }
}
