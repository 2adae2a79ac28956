using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.FoodPOS;
using BackEnd.Tests.Tools;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.FoodPOS.ScreenSteps;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 打印赠卡卡面 (042 FrmPrintZKM) on an online till: 查询 lists the branch's two discount-code cards in the store; 设计
    /// (042 FrmDesignZKM) makes a template from the built-in "default" with 新增; 打印 prints both through the template
    /// print service (the stand-in, on the CUPS queue "receipt"), and their print count in the store goes up.
    /// </summary>
    [Collection("PosData")]
    public class ZkmPrintTests : CloudTerminal
    {
        public ZkmPrintTests()
        {
            CentralServer.Company(9523);
            CentralServer.Sql("insert into zkm_info(softid,sheet_no,sheet_sort,branch_no,clsbrand_flag,item_id,start_date,end_date,prc_zk,prc_zkrate,zk_qty,zk_barcode) values"
                + "(9523,'ZK001',1,'0001','0',11,'2024-01-01','2099-12-31','1',0.8,10,'ZKM0000001'),(9523,'ZK001',2,'','0',11,'2024-01-01','2099-12-31','1',0.9,10,'ZKM0000002'),"
                + "(9523,'ZK002',1,'0002','0',11,'2024-01-01','2099-12-31','1',0.7,10,'ZKM0000003')");
            Assert.True(Login(9523, "1002", "123").bResult);
        }

        [Fact]
        public void TwoCards_ListedDesignedAndPrinted_TheirPrintCountRaised()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string models = Path.Combine(dir, "Print", "PrintZKMModel");
            string config = Path.Combine(dir, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            if (Directory.Exists(models)) Directory.Delete(models, true);
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            steps.Wait("the screen", () => Open("FrmPrintZKM") != null)
                .Do("查询", () => ControlClick.Click(Field<Control>(Open("FrmPrintZKM"), "btnSeach")))
                .Wait("the cards listed", () => Field<DataGridView>(Open("FrmPrintZKM"), "DGV").Rows.Count == 2 && Open("FrmWait") == null)
                .Do("设计", () => ControlClick.Click(Field<Control>(Open("FrmPrintZKM"), "btnDesignModel")))
                .Wait("the designer", () => Open("FrmDesignZKM") != null)
                .Do("新增 from default", () =>
                {
                    Form designer = Open("FrmDesignZKM");
                    ControlClick.Click(Field<Control>(designer, "btnAddLabModel"));
                    Field<Control>(designer, "txtLabModelName").Text = "card";
                    ControlClick.Click(Field<Control>(designer, "btnSaveLabPrint"));
                })
                .Wait("made", () => File.Exists(Path.Combine(models, "card")))
                .Do("close the designer", () => ControlClick.Click(Field<Control>(Open("FrmDesignZKM"), "btnClose")))
                .Wait("the template chosen", () => Open("FrmDesignZKM") == null && Field<ComboBox>(Open("FrmPrintZKM"), "cboModel").Text == "card")
                .Do("打印", () => ControlClick.Click(Field<Control>(Open("FrmPrintZKM"), "btnPrint")))
                .Wait("counted", () => CentralServer.Query("select sum(print_num) as n from zkm_info where softid=9523").Rows[0]["n"].ToString() == "2");
            string[] jobs;
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                TemplatePrintService.Install();
                TemplatePrintService.Start(port);
                try
                {
                    Xml.SaveConfig(new SetupSet { setupPrintSet = new SetupPrintSet { LabPrintName = ReceiptPrinter.Queue, LabPrintPort = port.ToString() } });
                    steps.Run(() => new FrmPrintZKM(), 90);
                    jobs = printer.WaitFor(1);
                }
                finally
                {
                    TemplatePrintService.Remove();
                    if (Directory.Exists(models)) Directory.Delete(models, true);
                    if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
                }
            }

            Assert.Empty(steps.Messages);
            string[] codes = Assert.Single(jobs).Split('\n').Where(l => l.Contains("ZKM000")).Select(l => l.Substring(l.IndexOf(": ") + 2).TrimEnd('\r')).ToArray();
            Assert.Equal(new[] { "ZKM0000001", "ZKM0000002" }, codes);
            Assert.Equal("1,1,0", Column(CentralServer.Query("select print_num from zkm_info where softid=9523 order by zk_barcode"), "print_num"));
        }
    }
}
