using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Utility;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.Tools;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// 套打 (template printing): 管理 → 参数设置 → 打印设置 turns it on, with the printer, the port of the template print
    /// service (the stand-in, listening) and a 结账单 template made from the built-in one and saved through its 设计; a
    /// table paid in cash then prints its bill through the service, as text on the CUPS queue "receipt".
    /// </summary>
    public partial class TableJobTests
    {
        [Fact]
        public void A_paid_bill_prints_on_the_template_made_in_the_settings()
        {
            EnterManagedTables();
            ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','A719','A719','A7','T7',1,'01')");
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // the built-in templates as the build puts them beside the program (here the test host)
            string templates = Path.Combine(Application.StartupPath, "TDPrint");
            string builtIn = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TDPrint");
            foreach (string file in Directory.GetFiles(builtIn, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(templates, file.Substring(builtIn.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to, true);
            }
            string sheetNo = null;
            string template = null;
            SetupTDPrintSet saved = null;
            string[] jobs;
            TemplatePrintService.Install();
            TemplatePrintService.Start(port);
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                try
                {
                    Saving(() =>
                    {
                        Form setup = null;
                        object td = null;
                        ScreenSteps run = Manage(new ScreenSteps(), "btnSetUp")
                            .Wait("the settings screen", () => (setup = ScreenSteps.Open("FrmSetupNew")) != null)
                            .Do("打印设置", () => ControlClick.Click(ScreenSteps.Field<Control>(setup, "btnPrintSetup")))
                            .Do("the bill's format, then 套打 on", () =>
                            {
                                ScreenSteps.Field<ComboBox>(Print(setup), "cmbBillOfAccountsName").SelectedValue = "B70";
                                ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Field<object>(setup, "pnlPrintSetup1"), "btnTDPrint"));
                            })
                            .Do("printer and port", () =>
                            {
                                td = ScreenSteps.Field<object>(ScreenSteps.Field<object>(setup, "pnlPrintSetup1"), "pnlTDPrint1");
                                ScreenSteps.Field<ComboBox>(td, "cboTDPrintName").SelectedItem = ReceiptPrinter.Queue;
                                ScreenSteps.Field<Control>(td, "txtTDPort").Text = port.ToString();
                                ControlClick.Click(ScreenSteps.Field<Control>(td, "btnNewPrintPayModel"));
                            })
                            .Wait("the new template dialog", () => ScreenSteps.Open("FrmNewTemplate") != null)
                            .Do("name the new template", () =>
                            {
                                Form dialog = ScreenSteps.Open("FrmNewTemplate");
                                ScreenSteps.Field<Control>(dialog, "txtNewModel").Text = "TD70";
                                ControlClick.Click(ScreenSteps.Field<Control>(dialog, "btnOK"));
                            })
                            .Wait("the new template chosen", () => ScreenSteps.Field<ComboBox>(td, "cmbPrintPayModel").Text == "TD70")
                            .Do("设计 and save", () =>
                            {
                                ControlClick.Click(ScreenSteps.Field<Control>(td, "btnDesginPrintPayModel"));
                                template = File.ReadAllText(Path.Combine(templates, "PayModel", "TD70"));
                                ControlClick.Click(ScreenSteps.Field<Control>(setup, "btnSave"));
                            })
                            .Do("close the settings", () => Close("FrmSetupNew"))
                            .Do("close the management screen", () => Close("FrmManageMore"));
                        run = PayInCash(OpenAndOrder("A719", 7711, false, () => sheetNo = Desk("A719")["sheet_no"].ToString(), run));
                        run.Run(() => main = new FrmMain());
                        saved = Xml.LoadCoinfig<PosConfig>("Config.xml").SetupTDPrintSet;
                    });
                    jobs = printer.WaitFor(1);
                }
                finally
                {
                    TemplatePrintService.Remove();
                    Directory.Delete(templates, true);
                }
            }

            Assert.Equal("<Page Width=\"80\"/>\n", template.Replace("\r", ""));
            Assert.True(saved.IsTDPrint);
            Assert.Equal(ReceiptPrinter.Queue, saved.TDPrintName);
            Assert.Equal("TD70", saved.TDPayPrintModel);
            // the bill number and table, the dish (its row number and name), quantity, price and amount, then the amount due and paid
            string[] values = Assert.Single(jobs).Split('\n').Where(l => l.Contains(": ")).Select(l => l.Substring(l.IndexOf(": ") + 2)).ToArray();
            Assert.Equal(new[] { sheetNo, "A719", "1 DISH7711", "1.0000", "28.00", "28.00", "28.00", "28.00" }, values);
        }

        /// <summary>
        /// 设计 of a template while the template print service doesn't answer (nothing listens on the port set): the
        /// template keeps its layout.
        /// </summary>
        [Fact]
        public void A_template_designed_while_the_print_service_is_down_keeps_its_layout()
        {
            EnterManagedTables();
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string templates = Path.Combine(Application.StartupPath, "TDPrint");
            string builtIn = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TDPrint");
            foreach (string file in Directory.GetFiles(builtIn, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(templates, file.Substring(builtIn.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to, true);
            }
            string template = null;
            try
            {
                Saving(() =>
                {
                    Form setup = null;
                    object td = null;
                    Manage(new ScreenSteps(), "btnSetUp")
                        .Wait("the settings screen", () => (setup = ScreenSteps.Open("FrmSetupNew")) != null)
                        .Do("打印设置", () => ControlClick.Click(ScreenSteps.Field<Control>(setup, "btnPrintSetup")))
                        .Do("套打 on", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Field<object>(setup, "pnlPrintSetup1"), "btnTDPrint")))
                        .Do("printer and port", () =>
                        {
                            td = ScreenSteps.Field<object>(ScreenSteps.Field<object>(setup, "pnlPrintSetup1"), "pnlTDPrint1");
                            ScreenSteps.Field<ComboBox>(td, "cboTDPrintName").SelectedItem = ReceiptPrinter.Queue;
                            ScreenSteps.Field<Control>(td, "txtTDPort").Text = port.ToString();
                            ControlClick.Click(ScreenSteps.Field<Control>(td, "btnNewPrintPayModel"));
                        })
                        .Wait("the new template dialog", () => ScreenSteps.Open("FrmNewTemplate") != null)
                        .Do("name the new template", () =>
                        {
                            Form dialog = ScreenSteps.Open("FrmNewTemplate");
                            ScreenSteps.Field<Control>(dialog, "txtNewModel").Text = "TD71";
                            ControlClick.Click(ScreenSteps.Field<Control>(dialog, "btnOK"));
                        })
                        .Wait("the new template chosen", () => ScreenSteps.Field<ComboBox>(td, "cmbPrintPayModel").Text == "TD71")
                        .Do("设计", () =>
                        {
                            ControlClick.Click(ScreenSteps.Field<Control>(td, "btnDesginPrintPayModel"));
                            template = File.ReadAllText(Path.Combine(templates, "PayModel", "TD71"));
                        })
                        .Do("close the settings", () => Close("FrmSetupNew"))
                        .Do("close the management screen", () => Close("FrmManageMore"))
                        .Run(() => main = new FrmMain());
                });
            }
            finally
            {
                Directory.Delete(templates, true);
            }

            Assert.Equal("<Page Width=\"80\"/>\n", template.Replace("\r", ""));
        }
    }
}
